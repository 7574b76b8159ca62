/*
 * Keeps the limit page's height and distance settings and its on/off radio pair in step, and
 * forwards each user change to the aircraft side. A change, unless mask is true, calls
 * UpdateDataAPU2 and then AdvanceApu2ReflushTimerRestart on the shared ForeGroundData. The two
 * text setters also paint their own field with LoadingColor before that call. The radio flags and
 * the byte call one another, and the order of their stores keeps that recursion to one level.
 */
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    /// <summary>
    /// Height and distance limits. LimitState and UnLimitState are two radio-button views of the
    /// one byte LimitUpState (1 on, 0 off).
    /// </summary>
    public class AdvanceLimit : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        public EditColor LimitHeightColor = new EditColor();
        public EditColor LimitLengthColor = new EditColor();
        /// <summary>
        /// When true, setters still store and notify but neither recolour fields nor call BaseData.
        /// </summary>
        public bool mask = false;
        /// <summary>
        /// Defaults agree with one another: byte 1 with LimitState on and UnLimitState off.
        /// </summary>
        private byte myLimitUpState = 1;
        private bool myLimitState = true;
        private bool myUnLimitState = false;
        private bool myLimitLengthState;
        private string myLimitHeight = "50";
        private string myLimitLength = "1000";
        public AdvanceLimit(ForeGroundData BaseData)
        {
            this.BaseData = BaseData;
        }

        /// <summary>
        /// Setting the byte updates both flags; a flag set true writes its byte back, which the
        /// equality check stops.
        /// </summary>
        public byte LimitUpState
        {
            set
            {
                if (myLimitUpState != value)
                {
                    // Stored before the flags are set, so their write-back of the same byte meets
                    // the equality check. Any nonzero byte counts as limited, because
                    // Convert.ToBoolean is true for every nonzero value.
                    myLimitUpState = value;
                    LimitState = System.Convert.ToBoolean(value);
                    UnLimitState = !System.Convert.ToBoolean(value);
                    // No PropertyChanged is raised for LimitUpState itself; views follow the two
                    // flags.
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myLimitUpState; }
        }
        public bool LimitState
        {
            set
            {
                if (myLimitState != value)
                {
                    // Stored before LimitUpState is written, so the byte setter's own assignment
                    // back to this flag finds no change.
                    myLimitState = value;
                    // A flag set false changes only itself; the byte moves only when a flag is set
                    // true.
                    if (value)
                    {
                        LimitUpState = 1;
                    }
                    NotifyPropertyChange("LimitState");
                }
            }
            get { return myLimitState; }
        }
        public bool UnLimitState
        {
            set
            {
                if (myUnLimitState != value)
                {
                    myUnLimitState = value;
                    // Example: choosing unlimited sets this true and writes LimitUpState 0; that
                    // sets LimitState false (notified, no write-back), finds UnLimitState already
                    // true, calls BaseData once, and then UnLimitState notifies.
                    if (value)
                    {
                        LimitUpState = 0;
                    }
                    NotifyPropertyChange("UnLimitState");
                }
            }
            get { return myUnLimitState; }
        }
        /// <summary>
        /// Set only by the syncs; no page control changes it.
        /// </summary>
        public bool LimitLengthState
        {
            set { myLimitLengthState = value; }
            get { return myLimitLengthState; }
        }
        public string LimitHeight
        {
            set
            {
                if (myLimitHeight != value)
                {
                    myLimitHeight = value;
                    // Notified before the mask check, so a muted store still reaches the view; the
                    // text is kept as typed, with no parsing here.
                    NotifyPropertyChange("LimitHeight");
                    if (!mask)
                    {
                        LimitHeightColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myLimitHeight; }
        }
        public string LimitLength
        {
            set
            {
                if (myLimitLength != value)
                {
                    myLimitLength = value;
                    NotifyPropertyChange("LimitLength");
                    if (!mask)
                    {
                        LimitLengthColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myLimitLength; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached; the name must match the property for
        /// bindings to refresh.
        /// </summary>
        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
    }
}
