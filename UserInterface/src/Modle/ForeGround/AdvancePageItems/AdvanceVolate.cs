/*
 * Bindable settings model of two threshold strings plus byte flags that, when edited, are pushed
 * through the shared ForeGroundData with UpdateDataAPU2 and restart its advance APU2 refresh
 * timer. Each byte flag is mirrored by a pair of opposite bool properties for two-way binding, and
 * the bool setters write back into the byte, so the three values stay in step. The public mask
 * field lets values change without any push to ForeGroundData. Edited thresholds get their
 * EditColor set to ForeGroundData.LoadingColor.
 */
using System.ComponentModel;


namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
     
    public class AdvanceVolate : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        /// <summary>
        /// Each color is set to BaseData.LoadingColor when its threshold is edited while mask is
        /// off.
        /// </summary>
        public EditColor WarningVolateColor = new EditColor();
        public EditColor WarningVolateSeriousColor = new EditColor();
        /// <summary>
        /// When true, setters still store and notify, but skip UpdateDataAPU2, the timer restart
        /// and the color change.
        /// </summary>
        public bool mask = false;
        /// <summary>
        /// Defaults agree with myVolate = 1: VolateState true, UnVolateState false.
        /// </summary>
        private bool myVolateState = true;
        private bool myUnVolateState = false;
        private byte myVolate = 1;
        public AdvanceVolate(ForeGroundData BaseData)
        {
            this.BaseData = BaseData;
        }
         private string myWarningVolate = "3.7";
        private string myWarningVolateSerious = "3.5";
        private string myCurVolate = "12.5";
        private string myCaiVolate;
        /// <summary>
        /// Defaults agree with myLED = 0: LEDWarning false, LEDWarningLand true.
        /// </summary>
        private bool myLEDWarning;
        private bool myUnLEDWarning = true;
        private byte myLED;
        private string myCaiafterVolate = "0";
        
        public byte Volate
        {
            set
            {
                // An equal value returns at once, which ends the recursion when the bool setters
                // write back into Volate.
                if (myVolate != value)
                {
                    myVolate = value;
                    // Convert.ToBoolean treats any nonzero byte as true. Example: from 0, setting
                    // 2 flips VolateState to true, whose setter writes Volate = 1, so 1 is what
                    // ends up stored and UpdateDataAPU2 runs twice.
                    VolateState = System.Convert.ToBoolean(value);
                    UnVolateState = !System.Convert.ToBoolean(value);
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return myVolate;
            }
        }
        public bool VolateState
        {
            set
            {
                if (myVolateState != value)
                {
                    // The field is stored before Volate is written so the nested Volate setter
                    // finds no change here and does not recurse. Setting false alone leaves Volate
                    // as it was; only UnVolateState = true clears it.
                    myVolateState = value;
                    if (value)
                    {
                        Volate = 1;
                    }
                    NotifyPropertyChange("VolateState");
                }
            }
            get
            {
                return myVolateState;
            }
        }
        public bool UnVolateState
        {
            set
            {
                if (myUnVolateState != value)
                {
                    // Stored first for the same reason as in VolateState; setting this false alone
                    // does not change Volate.
                    myUnVolateState = value;

                    if (value)
                    {
                        Volate = 0;
                    }
                    NotifyPropertyChange("UnVolateState");
                }
            }
            get
            {
                return myUnVolateState;
            }
        }
        public string WarningVolate
        {
            set
            {
                if (myWarningVolate != value)
                {
                    myWarningVolate = value;
                    NotifyPropertyChange("WarningVolate");
                    // Notification is raised even when mask is on; only the color, push and timer
                    // restart depend on mask.
                    if (!mask)
                    {
                        WarningVolateColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return myWarningVolate;
            }
        }
        public string WarningVolateSerious
        {
            set
            {
                if (myWarningVolateSerious != value)
                {
                    myWarningVolateSerious = value;
                    NotifyPropertyChange("WarningVolateSerious");
                    if (!mask)
                    {
                        WarningVolateSeriousColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return myWarningVolateSerious;
            }
        }
        public string CurVolate
        {
            set
            {
                if (myCurVolate != value)
                {
                    // Only stores the value: no PropertyChanged and no push to BaseData.
                    myCurVolate = value;
                    
                }
            }
            get
            {
                return myCurVolate;
            }
        }
        public string CaiVolate
        {
            set
            {
                // Pushes with UpdateDataAPU2 when mask is off, but raises no notification and does
                // not restart the timer; the field starts as null.
                if (myCaiVolate != value)
                {
                    myCaiVolate = value;
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                    }
                }
            }
            get
            {
                return myCaiVolate;
            }
        }

        public string CaiafterVolate
        {
            set
            {
                // Notifies only; never pushes to BaseData.
                if (myCaiafterVolate != value)
                {
                    myCaiafterVolate = value;
                    NotifyPropertyChange("CaiafterVolate");
                }
            }
            get
            {
                return myCaiafterVolate;
            }
        }
        
        public byte LEDWarn
        {
            set
            {
                if (myLED != value)
                {
                    myLED = value;
                    // Same scheme as Volate, except LEDWarningLand is updated before LEDWarning,
                    // so its notification fires first.
                    LEDWarningLand = !System.Convert.ToBoolean(value);
                    LEDWarning = System.Convert.ToBoolean(value);
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return myLED;
            }
        }
        public bool LEDWarning
        {
            set
            {
                if (myLEDWarning != value)
                {
                    // Stored before LEDWarn is written so the nested LEDWarn setter sees no change
                    // here and the recursion stops.
                    myLEDWarning = value;
                    if (value)
                    {
                        LEDWarn = 1;
                    }
                    NotifyPropertyChange("LEDWarning");
                }
            }
            get
            {
                return myLEDWarning;
            }
        }
        public bool LEDWarningLand
        {
            set
            {
                if (myUnLEDWarning != value)
                {
                    // Setting this false alone leaves LEDWarn unchanged; only LEDWarning = true
                    // sets it back to 1.
                    myUnLEDWarning = value;
                    if (value)
                    {
                        LEDWarn = 0;
                    }
                    NotifyPropertyChange("LEDWarningLand");
                }
            }
            get
            {
                return myUnLEDWarning;
            }
        }
         
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChange(string proper)
        {
            // Raises nothing when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
    }
}
