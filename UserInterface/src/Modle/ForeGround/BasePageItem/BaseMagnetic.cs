namespace UserInterface.Modle.ForeGround.BasePageItem
{
    using System.Windows;
    using UserInterface.Modle.ForeGround;
    using UserInterface.View.Base;

    /// <summary>
    /// 基础界面标定相关数据项
    /// </summary>
    public class BaseMagnetic : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChanged;
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 基础数据
        /// </summary>
        private ForeGroundData BaseData;

        /// <summary>
        /// 遮罩
        /// </summary>
        public bool mask = false;
        
        /// <summary>
        /// The levelCali.
        /// </summary>
        private bool levelCali = true;

        /// <summary>
        /// The threeAxis.
        /// </summary>
        private bool threeAxis = false;

        /// <summary>
        /// The calitype.
        /// </summary>
        private byte calitype = 0;

        /// <summary>
        /// The isChangeEnable.
        /// </summary>
        private bool isChangeEnable = true;

        /// <summary>
        /// The beginCali.
        /// </summary>
        private byte beginCali = 0;

        /// <summary>
        /// The caliStateProcess.
        /// </summary>
        private byte caliStateProcess = 0;

        /// <summary>
        /// The magneticHit.
        /// </summary>
        private string magneticHit = " ";

        /// <summary>
        /// The magneticButton.
        /// </summary>
        private string magneticButton = "开始校准"; 

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseMagnetic"/> class.
        /// </summary>
        public BaseMagnetic(ForeGroundData b)
        {
            // The data object must not be null, because Calitype and BeginCali call into it
            // whenever mask is false.
            this.BaseData = b;
        }

        /// <summary>
        /// Gets or sets the Calitype.
        /// </summary>
        public byte Calitype
        {
            get
            {
                return this.calitype;
            }

            set
            {
                // 0 selects level calibration, and any non-zero value selects three-axis; for
                // example, 2 gives LevelCali false and ThreeAxis true. Calitype raises no
                // PropertyChanged of its own.
                if (this.calitype != value)
                {
                    // The field is written first, so the LevelCali and ThreeAxis setters, which
                    // call back here, find an equal value and skip the toggling.
                    this.calitype = value;
                    if (value == 0)
                    {
                        this.LevelCali = true;
                        this.ThreeAxis = false;
                    }
                    else
                    {
                        this.LevelCali = false;
                        this.ThreeAxis = true;
                    }
                }

                // This sits outside the change check, so every unmasked assignment sends the IMU
                // data and restarts its refresh timer, even when the value is the same.
                if (!this.mask)
                {
                    this.BaseData.UpdateDataImu();
                    this.BaseData.BaseImuReflushTimerRestart();
                }
            }
        }
       
        /// <summary>
        /// Gets or sets the BeginCali.
        /// </summary>
        public byte BeginCali
        {
            get
            {
                return this.beginCali;
            }

            set
            {
                

                // Unlike Calitype, only a real change is sent.
                if (this.beginCali != value)
                {
                    this.beginCali = value;
                    if (!this.mask)
                    {
                        this.BaseData.UpdateDataImu();
                        this.BaseData.BaseImuReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsChangeEnable.
        /// </summary>
        public bool IsChangeEnable
        {
            get
            {
                return this.isChangeEnable;
            }

            set
            {
                if (this.isChangeEnable != value)
                {
                    this.isChangeEnable = value;
                    this.NotifyPropertyChange("IsChangeEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets the LevelCali.
        /// </summary>
        public bool LevelCali
        {
            get
            {
                return this.levelCali;
            }

            set
            {
                if (this.levelCali != value)
                {
                    this.levelCali = value;
                    // Only the side being selected writes Calitype; clearing LevelCali on its own
                    // leaves Calitype as it was.
                    if (value)
                    {
                        this.Calitype = 0;
                    }
                    
                    this.NotifyPropertyChange("LevelCali");
                }
              
            }
        }

        /// <summary>
        /// Gets or sets the ThreeAxis.
        /// </summary>
        public bool ThreeAxis
        {
            get
            {
                return this.threeAxis;
            }

            set
            {
                if (this.threeAxis != value)
                {
                    this.threeAxis = value;
                    // Only the side being selected writes Calitype; clearing ThreeAxis on its own
                    // leaves Calitype as it was.
                    if (value)
                    {
                        this.Calitype = 1;
                    }
                    
                    this.NotifyPropertyChange("ThreeAxis");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CaliStateProcess.
        /// </summary>
        public byte CaliStateProcess
        {
            get
            {
                return this.caliStateProcess;
            }

            set
            {
                    // Notifies on every assignment, so repeating the same progress value still
                    // refreshes bindings. Nothing is sent to the aircraft.
                    this.caliStateProcess = value;
                    this.NotifyPropertyChange("CaliStateProcess"); 
            }
        }

        /// <summary>
        /// Gets or sets the MagneticHit.
        /// </summary>
        public string MagneticHit
        {
            get
            {
                return this.magneticHit;
            }

            set
            {
                this.magneticHit = value;
                this.NotifyPropertyChange("MagneticHit");
            }
        }

        /// <summary>
        /// Gets or sets the MagneticButton.
        /// </summary>
        public string MagneticButton
        {
            get
            {
                return this.magneticButton;
            }

            set
            {
                this.magneticButton = value;
                this.NotifyPropertyChange("MagneticButton");
            }
        }

        /// <summary>
        /// The NotifyPropertyChange.
        /// </summary>
        /// <param name="proper">
        /// The property name.
        /// </param>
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
