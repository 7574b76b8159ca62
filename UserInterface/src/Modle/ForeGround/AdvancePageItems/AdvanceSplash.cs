namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    using System;
    using UserInterface.View.Advance;
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// 喷洒设置的数据项.
    /// </summary>
    public class AdvanceSplash : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 流量计开关更改事件
        /// </summary>
        private event EventHandler<EventArgs> flowmeterSeleChanged;

        /// <summary>
        /// 流量计开关更改事件.
        /// </summary>
        public event EventHandler<EventArgs> FlowmeterSeleChanged
        {
            // Explicit accessors over a private delegate; the handlers added here are raised from
            // the FlowmeterType setter.
            add
            {
                this.flowmeterSeleChanged += value;
            }

            remove
            {
                this.flowmeterSeleChanged -= value;
            }
        }

        /// <summary>
        /// PropertyChanged;
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 基础数据
        /// </summary>
        private ForeGroundData BaseData;

        /// <summary>
        /// 调水泥板数据时的遮罩
        /// </summary>
        public bool mask = false;

        /// <summary>
        /// The splashSpeed;
        /// </summary>
        private string mySplashSpeed = "1";

        /// <summary>
        /// The landWidth;
        /// </summary>
        private string myLandWidth = "3";

        /// <summary>
        /// The velMaxColum;
        /// </summary>
        private string myVelMaxColum = "6";

        /// <summary>
        /// The velMaxRow;
        /// </summary>
        private string myVelMaxRow = "3";

        /// <summary>
        /// 喷洒速度文字的文本颜色
        /// </summary>
        public EditColor SplashSpeedColor = new EditColor();

        /// <summary>
        /// 作业行距文字的文本颜色
        /// </summary>
        public EditColor LandWidthColor = new EditColor();

        /// <summary>
        /// 单行航线最大速度文字的文本颜色
        /// </summary>
        public EditColor VelMaxColumColor = new EditColor();

        /// <summary>
        /// 换行路径最大速度文字的文本颜色
        /// </summary>
        public EditColor VelMaxRowColor = new EditColor();

        /// <summary>
        /// The flowmeter.
        /// </summary>
        private bool flowmeter = false;

        /// <summary>
        /// The unflowmeter.
        /// </summary>
        private bool unflowmeter = true;

        /// <summary>
        /// The flowSwitch.
        /// </summary>
        private byte flowSwitch; 

        /// <summary>
        /// The pumpEleState.
        /// </summary>
        private byte pumpEleState; // 水泵电调校准状态

        /// <summary>
        /// The pumpEleStateShow.
        /// </summary>
        private string pumpEleStateShow = "电调待标定"; // 水泵电调校准状态

        /// <summary>
        /// The pumpEleButtonShow.
        /// </summary>
        private string pumpEleButtonShow = "开始标定";

        /// <summary>
        /// The flowmeterType.
        /// </summary>
        private short flowmeterType = 4125;

        /// <summary>
        /// The flowmeterSele.
        /// </summary>
        private short flowmeterSele = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvanceSplash"/> class.
        /// </summary>
        public AdvanceSplash(ForeGroundData data)
        {
            // The data object must not be null, because every setter that runs while mask is false
            // calls into it.
            this.BaseData = data;
        }

        /// <summary>
        /// Gets or sets the SplashSpeed;
        /// </summary>
        public string SplashSpeed
        {
            get
            {
                return this.mySplashSpeed;
            }

            set
            {
                // Assigning the same text returns early, so rebinding an unchanged value neither
                // recolors nor resends.
                if (this.mySplashSpeed != value)
                {
                    this.mySplashSpeed = value;
                    this.NotifyPropertyChange("SplashSpeed");
                    // While mask is true the value is only stored and shown. Otherwise the text
                    // turns to the loading color, the settings are sent with UpdateDataAPU2 and
                    // the refresh timer restarts.
                    if (!this.mask)
                    {
                        this.SplashSpeedColor.Color = this.BaseData.LoadingColor;
                        this.BaseData.UpdateDataAPU2();
                        this.BaseData.AdvanceApu2ReflushTimerRestart();
                    }

                }
            }
        }

        /// <summary>
        /// Gets or sets the LandWidth;
        /// </summary>
        public string LandWidth
        {
            get
            {
                return this.myLandWidth;
            }

            set
            {
                if (this.myLandWidth != value)
                {
                    this.myLandWidth = value;
                    this.NotifyPropertyChange("LandWidth");
                    // Same send path as SplashSpeed, gated by mask.
                    if (!this.mask)
                    {
                        this.LandWidthColor.Color = this.BaseData.LoadingColor;
                        this.BaseData.UpdateDataAPU2();
                        this.BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the VelMaxColum;
        /// </summary>
        public string VelMaxColum
        {
            get
            {
                return this.myVelMaxColum;
            }

            set
            {
                if (this.myVelMaxColum != value)
                {
                    this.myVelMaxColum = value;
                    this.NotifyPropertyChange("VelMaxColum");
                    // Same send path as SplashSpeed, gated by mask.
                    if (!this.mask)
                    {
                        this.VelMaxColumColor.Color = this.BaseData.LoadingColor;
                        this.BaseData.UpdateDataAPU2();
                        this.BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the VelMaxRow;
        /// </summary>
        public string VelMaxRow
        {
            get
            {
                return this.myVelMaxRow;
            }

            set
            {
                if (this.myVelMaxRow != value)
                {
                    this.myVelMaxRow = value;
                    this.NotifyPropertyChange("VelMaxRow");
                    // Same send path as SplashSpeed, gated by mask.
                    if (!this.mask)
                    {
                        this.VelMaxRowColor.Color = this.BaseData.LoadingColor;
                        this.BaseData.UpdateDataAPU2();
                        this.BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the FlowSwitch.
        /// </summary>
        public byte FlowSwitch
        {
            get
            {
                return this.flowSwitch;
            }

            set
            {
                // FlowSwitch raises no PropertyChanged of its own; the view follows it through
                // Flowmeter and UnFlowmeter.
                if (this.flowSwitch != value)
                {
                    // The field is written before Flowmeter and UnFlowmeter are set, so their
                    // nested calls back here find an equal value and stop. For example, FlowSwitch
                    // = 1 sets Flowmeter = true, which sets FlowSwitch = 1 again and returns at
                    // once.
                    this.flowSwitch = value;
                    // Any non-zero byte counts as on. If the flowmeter was off, the nested
                    // Flowmeter call rewrites the stored value to 1, so setting 2 ends as 1.
                    this.Flowmeter = Convert.ToBoolean(value);
                    this.UnFlowmeter = !Convert.ToBoolean(value);
                    if (!this.mask)
                    {
                        this.BaseData.UpdateDataAPU2();
                        this.BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Flowmeter;
        /// </summary>
        public bool Flowmeter
        {
            get
            {
                return this.flowmeter;
            }

            set
            {
                if (this.flowmeter != value)
                {
                    this.flowmeter = value;
                    // Only the true side writes FlowSwitch. Switching off arrives through
                    // UnFlowmeter = true, which writes 0.
                    if (value)
                    {
                        this.FlowSwitch = 1;
                    }
                    this.NotifyPropertyChange("Flowmeter");
                }
                
            }
        }

        /// <summary>
        /// Gets or sets the UnFlowmeter;
        /// </summary>
        public bool UnFlowmeter
        {
            get
            {
                // Reads back as the inverse of Flowmeter. The unflowmeter field only decides
                // whether a set counts as a change.
                return !this.flowmeter;
            }

            set
            {

                if (this.unflowmeter != value)
                {
                    this.unflowmeter = value;
                    if (value)
                    {
                        this.FlowSwitch = 0;
                    }
                    this.NotifyPropertyChange("UnFlowmeter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PumpEleState.
        /// </summary>
        public byte PumpEleState
        {
            get
            {
                return this.pumpEleState;
            }

            set
            {
                // Stored and sent on every assignment, even when the value is unchanged. It raises
                // no PropertyChanged and does not restart the refresh timer.
                this.pumpEleState = value;
                if (!this.mask)
                {
                    this.BaseData.UpdateDataAPU2();
                }
            }
        }

        /// <summary>
        /// Gets or sets the PumpEleStateShow.
        /// </summary>
        public string PumpEleStateShow
        {
            get
            {
                return this.pumpEleStateShow;
            }

            set
            {
                if (this.pumpEleStateShow != value)
                {
                    this.pumpEleStateShow = value;
                    this.NotifyPropertyChange("PumpEleStateShow");
                }
            }
        }

        /// <summary>
        /// Caption for the pump calibration button. It is shown only and never sent to the
        /// aircraft.
        /// </summary>
        public string PumpEleButtonShow
        {
            get
            {
                return this.pumpEleButtonShow;
            }

            set
            {
                if (this.pumpEleButtonShow != value)
                {
                    this.pumpEleButtonShow = value;
                    this.NotifyPropertyChange("PumpEleButtonShow");
                }
            }
        }

        /// <summary>
        /// Gets or sets the FlowmeterType.
        /// </summary>
        public short FlowmeterType
        {
            get
            {
                return this.flowmeterType;
            }

            set
            {
                // There is no equality check, so every assignment raises FlowmeterSeleChanged and,
                // unless masked, resends, even when the value is unchanged.
                this.flowmeterType = value;
                // 2080 maps to selection 0 and 4125 to selection 1. Any other value is stored but
                // leaves FlowmeterSele as it was.
                if (value == 2080)
                {
                    this.FlowmeterSele = 0;
                    if (this.flowmeterSeleChanged != null)
                    {
                        this.flowmeterSeleChanged(this, null);
                    }
                }

                if (value == 4125)
                {
                    this.FlowmeterSele = 1;
                }

                if (this.flowmeterSeleChanged != null)
                {
                    this.flowmeterSeleChanged(this, null);
                }

                if (!this.mask)
                {
                    this.BaseData.UpdateDataAPU2();
                    this.BaseData.AdvanceApu2ReflushTimerRestart();
                }
            }
        }

        /// <summary>
        /// Gets or sets the FlowmeterSele.
        /// </summary>
        public short FlowmeterSele
        {
            get
            {
                return this.flowmeterSele;
            }

            set
            {
                if (this.flowmeterSele != value)
                {
                    // The field is written before FlowmeterType, so the nested call back here
                    // finds an equal value and stops. Selecting 1 stores 4125 as the type, fires
                    // FlowmeterSeleChanged and, unless masked, sends the settings.
                    this.flowmeterSele = value;
                    // Values other than 0 and 1 are stored without touching FlowmeterType.
                    if (value == 0)
                    {
                        this.FlowmeterType = 2080;
                    }

                    if (value == 1)
                    {
                        this.FlowmeterType = 4125;
                    }

                    this.NotifyPropertyChange("FlowmeterSele");
                }
            }
        }

        private void NotifyPropertyChange(string proper)
        {
            // Does nothing when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(proper));
            }
        }
    }

}
