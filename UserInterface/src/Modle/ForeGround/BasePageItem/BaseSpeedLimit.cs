/*
 * Holds the base page's three speed limits as text and, on a user edit, marks the edited field
 * with LoadingColor and hands the change to the shared ForeGroundData by UpdateDataAPU1 followed
 * by BaseApu1ReflushTimerRestart. Each setter acts only when the text differs from what is held,
 * notifies the view first and then checks mask, so a muted store still shows but sends nothing.
 */
using System.ComponentModel;
using UserInterface.Modle.ForeGround.AdvancePageItems;

namespace UserInterface.Modle.ForeGround.BasePageItem
{
    /// <summary>
    /// View model for the lateral, longitudinal and vertical speed limits. Each edit, unless muted,
    /// marks its field as loading and pushes the settings through BaseData, as in BaseAttrLimit.
    /// </summary>
    public class BaseSpeedLimit : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        /// <summary>
        /// One colour per limit: MaxLatVert recolours LatColor, MaxLonVert LonColor and MaxVerVert
        /// VertColor.
        /// </summary>
        public EditColor LatColor = new EditColor();
        public EditColor LonColor = new EditColor();
        public EditColor VertColor = new EditColor();
        public BaseSpeedLimit(ForeGroundData b)
        {
            BaseData = b;
        }

        /// <summary>
        /// While true, setters only store the value and notify the view.
        /// </summary>
        public bool mask = false;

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

        /// <summary>
        /// Defaults before any value arrives: 7 lateral, 4 longitudinal and 2 vertical, kept as
        /// text.
        /// </summary>
        private string maxLatVert = "7";
        public string MaxLatVert
        {
            set
            {
                // Reassigning the same text does nothing, so there is no send and no timer
                // restart.
                if (maxLatVert != value)
                {
                    maxLatVert = value;
                    NotifyPropertyChange("MaxLatVert");
                    if (!mask)
                    {
                        // The colour is set before the send; no parsing or range check of the text
                        // happens here.
                        LatColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return maxLatVert;
            }
        }

        private string maxLonVert = "4";
        public string MaxLonVert
        {
            set
            {
                if (maxLonVert != value)
                {
                    maxLonVert = value;
                    NotifyPropertyChange("MaxLonVert");
                    if (!mask)
                    {
                        LonColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return maxLonVert;
            }
        }

        private string maxVerVert = "2";
        public string MaxVerVert
        {
            set
            {
                if (maxVerVert != value)
                {
                    maxVerVert = value;
                    NotifyPropertyChange("MaxVerVert");
                    if (!mask)
                    {
                        VertColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return maxVerVert;
            }
        }
    }
}
