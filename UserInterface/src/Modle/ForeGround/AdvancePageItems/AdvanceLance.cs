/*
 * Holds the lance switch, lance gain and laser height as bindable properties and sends switch and
 * gain changes out through the shared ForeGroundData. LanceState and UnLanceState are a paired
 * flag set kept in step with the byte LanceSwitch: setting either flag to true writes LanceSwitch,
 * and LanceSwitch writes both flags back. A switch change then calls UpdateDataImu and restarts
 * the IMU refresh timer. A gain change marks its EditColor with the loading color, calls
 * UpdateDataAPU2 and restarts the APU2 refresh timer. Setting mask first lets these properties
 * change and notify without either update.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using UserInterface.Modle.ForeGround.AdvancePageItems;

namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    public class AdvanceLance : INotifyPropertyChanged
    {
        /// <summary>
        /// Owner of the update methods and refresh timers that the setters call; it must be
        /// non-null whenever mask is false.
        /// </summary>
        private ForeGroundData BaseData;
        /// <summary>
        /// When true, LanceSwitch and LanceGain only store and notify, skipping UpdateDataImu,
        /// UpdateDataAPU2 and the timer restarts.
        /// </summary>
        public bool mask;
        private bool myLanceState;
        /// <summary>
        /// 撞击仪开关控制
        /// </summary>
        public bool LanceState
        {
            get { return myLanceState; }
            set
            {
                if (myLanceState != value)
                {
                    myLanceState = value;
                    // Only a change to true drives LanceSwitch; clearing this flag alone leaves
                    // LanceSwitch as it was, so turning the switch off goes through UnLanceState.
                    if (value == true)
                    {
                        LanceSwitch = 1;
                    }
                    NotifyPropertyChange("LanceState");
                }
            }
        }

        /// <summary>
        /// Starts true to match the initial lanceSwitch of 0 and myLanceState of false.
        /// </summary>
        private bool myUnLanceState=true;
        /// <summary>
        /// 撞击仪开关控制
        /// </summary>
        public bool UnLanceState
        {
            get { return myUnLanceState; }
            set
            {
                if (myUnLanceState != value)
                {
                    myUnLanceState = value;
                    if (value == true)
                    {
                        LanceSwitch = 0;
                    }
                    NotifyPropertyChange("UnLanceState");
                }
            }
        }

        private byte lanceSwitch;
        /// <summary>
        /// 撞击仪开关控制
        /// </summary>
        public byte LanceSwitch
        {
            get { return lanceSwitch; }
            set
            {
                if (lanceSwitch != value)
                {
                    // The field is stored before the flags are set, so when a flag setter writes
                    // the same value back, the equality check ends the recursion. Example: setting
                    // 1 clears UnLanceState and sets LanceState, whose setter writes 1 again and
                    // returns at once.
                    lanceSwitch = value;
                    // Convert.ToBoolean treats any nonzero byte as true, so a value such as 2 also
                    // reads as on.
                    this.UnLanceState = !Convert.ToBoolean(value);
                    this.LanceState = Convert.ToBoolean(value);

                    if (!this.mask)
                    {
                        // The lanceControl field on BaseData.AdvancePage.Lance is true only while
                        // UpdateDataImu runs and is reset right after it.
                        BaseData.AdvancePage.Lance.lanceControl = true;
                        BaseData.UpdateDataImu();
                        BaseData.AdvancePage.Lance.lanceControl = false;
                        BaseData.AdvanceImuReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Gain is held as text, starting at "100".
        /// </summary>
        public string myLanceGain = "100";
        public EditColor LanceGainColor = new EditColor();

        /// <summary>
        /// 撞击仪增益
        /// </summary>
        public string LanceGain
        {
            get { return myLanceGain; }
            set
            {
                if (myLanceGain != value)
                {
                    myLanceGain = value;
                    // The notification is raised before the mask check, so it fires even while
                    // mask is set.
                    NotifyPropertyChange("LanceGain");
                    if (!this.mask)
                    {
                        // Marks the gain entry with BaseData.LoadingColor before sending; this
                        // class never sets it back.
                        LanceGainColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
        }

        /// <summary>
        /// Only stored and notified; unlike the switch and gain, a change here sends nothing.
        /// </summary>
        private short myLaserHeight;
        /// <summary>
        /// 激光高度计数值
        /// </summary>
        public short LaserHeight
        {
            get { return myLaserHeight; }
            set
            {
                if (myLaserHeight != value)
                {
                    myLaserHeight = value;
                    NotifyPropertyChange("LaserHeight");
                }
            }
        }

        public AdvanceLance(ForeGroundData BaseData)
        {
            this.BaseData = BaseData;
        }

        #region 接口INotifyPropertyChanged的成员
        //事件
        public event PropertyChangedEventHandler PropertyChanged;

        //触发PropertyChanged事件的方法
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                //this调用此方法的对象，也可以为null 
                //PropertyChanged为PropertyChangedEventArgs的一个实例
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        #endregion

        #region 数据绑定
        /// <summary>
        /// Toggled around UpdateDataImu by the LanceSwitch setter through
        /// BaseData.AdvancePage.Lance; the LanceControl property only wraps it and raises no
        /// notification.
        /// </summary>
        public bool lanceControl;
        public bool LanceControl
        {
            get { return lanceControl; }
            set { lanceControl = value; }
        }
        #endregion
    }
}
