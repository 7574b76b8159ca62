using System.ComponentModel;
using System.Windows.Media;
using UserInterface.Modle.ForeGround.AdvancePageItems;

namespace UserInterface.Modle.ForeGround.BasePageItem
{
    /// <summary>
    /// View model for one custom mixing row. It holds four text values, each with its own
    /// EditColor, and forwards edits to ForeGroundData unless parent.mask is set.
    /// </summary>
    public class BaseCustomDroneTypeItem : INotifyPropertyChanged
    {
        private BaseCustomDroneTypeData parent;
        private ForeGroundData BaseData;

        /// <summary>
        /// Neither argument is checked. Every setter reads parent.mask, so a null parent throws on the first
        /// assignment to any value.
        /// </summary>
        public BaseCustomDroneTypeItem(ForeGroundData b,BaseCustomDroneTypeData parent)
        {
            this.BaseData = b;
            this.parent = parent;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        /// <summary>
        /// The values start as "0" and are kept as text; nothing here checks that they are numeric.
        /// </summary>
        private string mP = "0";
        private string mR = "0";
        private string mT = "0";
        private string mY = "0";
        public EditColor MPColor = new EditColor();
        public EditColor MRColor = new EditColor();
        public EditColor MTColor = new EditColor();
        public EditColor MYColor = new EditColor();

        public string MP
        {
            get
            {
                
                return this.mP;
            }
            set
            {
                if (this.mP != value)
                {
                    this.mP = value;
                    this.NotifyPropertyChange("MP");
                }
                // This block runs even when the value did not change, so assigning the same text
                // again still resends and restarts the timer. While parent.mask is set, only the stored
                // value and its notification change; nothing is sent and the colour is left as it
                // was.
                if (!this.parent.mask)
                {
                    // The field is switched to the loading colour first, then APU1 data is updated
                    // and the refresh timer restarted, in that order.
                    this.MPColor.Color = this.BaseData.LoadingColor;
                    this.BaseData.UpdateDataAPU1();
                    this.BaseData.BaseApu1ReflushTimerRestart();
                }
            }
        }
        public string MR
        {
            get
            {
                return this.mR;
            }
            set
            {
                if (this.mR != value)
                {
                    this.mR = value;
                    this.NotifyPropertyChange("MR");
                }
                if (!this.parent.mask)
                {
                    this.MRColor.Color = this.BaseData.LoadingColor;
                    this.BaseData.UpdateDataAPU1();
                    this.BaseData.BaseApu1ReflushTimerRestart();
                }
            }
        }
        public string MT
        {
            get
            {
                return this.mT;
            }
            set
            {
                if (this.mT != value)
                {
                    this.mT = value;
                    this.NotifyPropertyChange("MT");
                }
                if (!this.parent.mask)
                {
                    this.MTColor.Color = this.BaseData.LoadingColor;
                    this.BaseData.UpdateDataAPU1();
                    this.BaseData.BaseApu1ReflushTimerRestart();
                }
            }
        }
        public string MY
        {
            get
            {
                return this.mY;
            }
            set
            {
                if (this.mY != value)
                {
                    this.mY = value;
                    this.NotifyPropertyChange("MY");
                }
                if (!this.parent.mask)
                {
                    this.MYColor.Color = this.BaseData.LoadingColor;
                    this.BaseData.UpdateDataAPU1();
                    this.BaseData.BaseApu1ReflushTimerRestart();
                }
            }
        }
    }
}
