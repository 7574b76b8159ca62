/*
 * Holds seven position values as bindable strings, all starting at "0": GnsX, GnsY, GnsZ and GnsA,
 * plus DgnsX, DgnsY and DgnsZ. It also holds three boolean usage flags, on top of a shared
 * ForeGroundData. Setters store a changed value and raise PropertyChanged, then, unless mask is
 * set, call UpdateDataImu. The string setters also switch their EditColor to LoadingColor and
 * restart the IMU refresh timer; the flag setters do neither. The mask check sits outside the
 * change check, so writing an unchanged value with mask off still calls UpdateDataImu.
 */
using System;
using System.ComponentModel;
using UserInterface.Modle.ForeGround.AdvancePageItems;
using System.Diagnostics.CodeAnalysis;
namespace UserInterface.Modle.ForeGround.BasePageItem
{
    public class BaseGnsPos:INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        private String gnsX = "0";
        private String gnsY = "0";
        private String gnsZ = "0";
        private String gnsA = "0";
        private String dgnsX = "0";
        private String dgnsY = "0";
        private String dgnsZ = "0";
        /// <summary>
        /// Defaults to false, so every write reaches BaseData until mask is set. While true,
        /// setters only store the value and raise PropertyChanged.
        /// </summary>
        public bool mask;
        private bool gnsUsingFlag;
        private bool dgnsUsingFlag;
        private bool doubleAntennaUsingFlag;
        /// <summary>
        /// GnsXColor to GnsAColor belong to the four Gns values, and DGnsXColor to DGnsZColor to
        /// the three Dgns values. Each setter marks only its own entry with LoadingColor.
        /// </summary>
        public EditColor GnsXColor = new EditColor(); 
        public EditColor GnsYColor = new EditColor();
        public EditColor GnsZColor = new EditColor();
        public EditColor GnsAColor = new EditColor();

        public EditColor DGnsXColor = new EditColor();
        public EditColor DGnsYColor = new EditColor();
        public EditColor DGnsZColor = new EditColor();

        public event PropertyChangedEventHandler PropertyChanged;
        public BaseGnsPos(ForeGroundData b)
        {
            this.BaseData = b;
        }
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        public bool GnsUsingFlag
        {
            // The flags raise PropertyChanged only on a real change, but UpdateDataImu runs on
            // every write while mask is false; setting true twice calls it twice. They leave no
            // EditColor mark and do not restart the IMU timer.
            set {
                if (gnsUsingFlag != value)
                {
                    gnsUsingFlag = value;
                    NotifyPropertyChange("GnsUsingFlag"); 
                }
                if (!mask)
                {
                    BaseData.UpdateDataImu();
                }
            } 
            get { return gnsUsingFlag; }
        }

        public bool DgnsUsingFlag
        {
            set {
                if (dgnsUsingFlag != value)
                {
                    dgnsUsingFlag = value;
                    NotifyPropertyChange("DgnsUsingFlag"); 
                }
                if (!mask)
                {
                    BaseData.UpdateDataImu();
                }
            }
            get { return dgnsUsingFlag; }
        }

        public bool DoubleAntennaUsingFlag
        {
            set {
                if (doubleAntennaUsingFlag != value)
                {
                    doubleAntennaUsingFlag = value;
                    NotifyPropertyChange("DoubleAntennaUsingFlag");
                }
                if(!mask)
                {
                    BaseData.UpdateDataImu();
                }
            }
            get { return doubleAntennaUsingFlag; }
        }

        public String GnsX
        {
            // All seven strings follow this pattern: notify only on change, then, with mask off,
            // set the color, call UpdateDataImu and restart the IMU timer even if the text was
            // unchanged. A repeated write therefore still shows as loading.
            set {
                if (gnsX != value)
                {
                    gnsX = value;
                    NotifyPropertyChange("GnsX");
                }
                if (!mask)
                {
                    GnsXColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            } 
            get { return gnsX; }
        }

        public String GnsY
        {
            set
            {
                if (gnsY != value)
                {
                    gnsY = value;
                    NotifyPropertyChange("GnsY");
                }
                if (!mask)
                {
                    GnsYColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return gnsY; }
        }

        public String GnsZ
        {
            set
            {
                if (gnsZ != value)
                {
                    gnsZ = value;
                    NotifyPropertyChange("GnsZ");
                }
                if (!mask)
                {
                    GnsZColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return gnsZ; }
        }

        public String GnsA
        {
            set
            {
                if (gnsA != value)
                {
                    gnsA = value;
                    NotifyPropertyChange("GnsA");
                }
                if (!mask)
                {
                    GnsAColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();   
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return gnsA; }
        }

        public String DgnsX
        {
            set
            {
                if (dgnsX != value)
                {
                    dgnsX = value;
                    NotifyPropertyChange("DgnsX");
                }
                if (!mask)
                {
                    DGnsXColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return dgnsX; }
        }

        public String DgnsY
        {
            set
            {
                if (dgnsY != value)
                {
                    dgnsY = value;
                    NotifyPropertyChange("DgnsY");
                }
                if (!mask)
                {
                    DGnsYColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return dgnsY; }
        }

        public String DgnsZ
        {
            set
            {
                if (dgnsZ != value)
                {
                    dgnsZ = value;
                    NotifyPropertyChange("DgnsZ");
                }
                if (!mask)
                {
                    DGnsZColor.Color = BaseData.LoadingColor;
                    BaseData.UpdateDataImu();
                    BaseData.BaseImuReflushTimerRestart();
                }
            }
            get { return dgnsZ; }
        }
    }
}
