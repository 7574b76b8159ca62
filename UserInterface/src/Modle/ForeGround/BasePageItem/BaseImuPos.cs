/*
 * Holds the IMU install offsets X, Y and Z as text for the base page and sends each user edit
 * through the shared ForeGroundData. A setter stores and notifies only when the text changes, but
 * unless mask is true it then paints the field with LoadingColor, calls UpdateDataImu and restarts
 * the refresh timer by BaseImuReflushTimerRestart. Each offset has its own EditColor so a pending
 * field can be shown apart from the others.
 */
using System;
using System.ComponentModel;
using UserInterface.Modle.ForeGround.AdvancePageItems;

namespace UserInterface.Modle.ForeGround.BasePageItem
{
    /// <summary>
    /// IMU install position kept as typed strings, one colour object per field. Edits reach the
    /// controller through UpdateDataImu on ForeGroundData, as in BaseGnsPos.
    /// </summary>
    public class BaseImuPos : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        /// <summary>
        /// Each axis starts as "0" until a value is set.
        /// </summary>
        private String imuX = "0";
        private String imuY = "0";
        private String imuZ = "0";
        /// <summary>
        /// While true, setters only store and notify.
        /// </summary>
        public bool mask;
        public EditColor imuXColor = new EditColor();
        public EditColor imuYColor = new EditColor();
        public EditColor imuZColor = new EditColor();

        public event PropertyChangedEventHandler PropertyChanged;
        public BaseImuPos(ForeGroundData b)
        {
            this.BaseData = b;
        }
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public String ImuX
        {
            set
            {
                if (imuX != value)
                {
                    imuX = value;
                    NotifyPropertyChange("ImuX");
                }
                // Outside the change check: unless mask is true, assigning the same text again
                // still recolours the field and calls UpdateDataImu.
                if (!mask)
                {
                    imuXColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return imuX; }
        }

        public String ImuY
        {
            set
            {
                if (imuY != value)
                {
                    imuY = value;
                    NotifyPropertyChange("ImuY");
                }
                if (!mask)
                {
                    imuYColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return imuY; }
        }

        public String ImuZ
        {
            set
            {
                if (imuZ != value)
                {
                    imuZ = value;
                    NotifyPropertyChange("ImuZ");
                }
                if (!mask)
                {
                    imuZColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return imuZ; }
        }
    }
}
