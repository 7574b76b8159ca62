/*
 * Keeps the protection page's height and time settings and its radio pair in step with the
 * protection byte, and forwards user changes through the shared ForeGroundData by UpdateDataAPU2
 * and then AdvanceApu2ReflushTimerRestart. It follows the same pattern as AdvanceLimit with the
 * byte's meaning turned round: 0 selects ProtectTimeState, any nonzero byte ProtectHeightState.
 * The text setters recolour their field with LoadingColor before sending; with mask true every
 * setter only stores and notifies.
 */
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    /// <summary>
    /// Hover protection. ProtectState is the aircraft's time-protection byte, 0 meaning hover then
    /// land; ProtectTimeState (state 0) and ProtectHeightState (state 1) are its two radio views.
    /// </summary>
    public class AdvanceProtected : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        public EditColor ProtectHeightColor = new EditColor();
        public EditColor ProtectTimeColor = new EditColor();
        /// <summary>
        /// When true, setters neither recolour fields nor call BaseData.
        /// </summary>
        public bool mask = false;
        /// <summary>
        /// Defaults agree: byte 0 with the time flag on and the height flag off.
        /// </summary>
        private byte myProtectState = 0;
        private bool myProtectTimeState = true;
        private bool myProtectHeightState = false;
        private string myProtectHeight = "5";
        private string myProtectTime = "60";
        public AdvanceProtected(ForeGroundData BaseData)
        {
            this.BaseData = BaseData;
        }

        /// <summary>
        /// Setting the byte updates both flags; a flag set true writes its byte back, which the
        /// equality check stops.
        /// </summary>
        public byte ProtectState
        {
            set
            {
                if (myProtectState != value)
                {
                    // Stored before the flags, so their write-back of 0 or 1 ends at the equality
                    // check.
                    myProtectState = value;
                    ProtectTimeState = !System.Convert.ToBoolean(value);
                    ProtectHeightState = System.Convert.ToBoolean(value);
                    // Only this setter calls BaseData for the radio pair; the flag setters reach
                    // it by writing the byte.
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myProtectState; }
        }
        public bool ProtectTimeState
        {
            set
            {
                if (myProtectTimeState != value)
                {
                    // Stored before ProtectState is written, so the nested assignment back to this
                    // flag finds no change.
                    myProtectTimeState = value;
                    if (value)
                    {
                        ProtectState = 0;
                    }
                    NotifyPropertyChange("ProtectTimeState");
                }
            }
            get { return myProtectTimeState; }
        }
        public bool ProtectHeightState
        {
            set
            {
                if (myProtectHeightState != value)
                {
                    // Example: choosing height sets this true and writes ProtectState 1; that sets
                    // ProtectTimeState false (notified), finds this flag already true, sends once,
                    // and then ProtectHeightState notifies.
                    myProtectHeightState = value;
                    if (value)
                    {
                        ProtectState = 1;
                    }
                    NotifyPropertyChange("ProtectHeightState");
                }
            }
            get { return myProtectHeightState; }
        }
        public string ProtectHeight
        {
            set
            {
                if (myProtectHeight != value)
                {
                    myProtectHeight = value;
                    // Notified even when mask is true; only the recolour and the send are muted.
                    NotifyPropertyChange("ProtectHeight");
                    if (!mask)
                    {
                        ProtectHeightColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myProtectHeight; }
        }
        public string ProtectTime
        {
            set
            {
                if (myProtectTime != value)
                {
                    myProtectTime = value;
                    NotifyPropertyChange("ProtectTime");
                    if (!mask)
                    {
                        ProtectTimeColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myProtectTime; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached.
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
