/*
 * Exposes four gain values (pitch, roll, yaw and vertical) as bindable strings on top of a shared
 * ForeGroundData, each starting at "100". Every setter follows the same steps: it ignores an
 * unchanged value, otherwise stores it and raises PropertyChanged. Then, unless mask is set, it
 * marks the matching EditColor with BaseData.LoadingColor, calls UpdateDataAPU1 and restarts the
 * APU1 refresh timer. The values are kept as text and are not parsed or range-checked here.
 */
using System;
using System.ComponentModel;
using UserInterface.Modle.ForeGround.AdvancePageItems;
using System.Diagnostics.CodeAnalysis;

namespace UserInterface.Modle.ForeGround.BasePageItem
{
    public class BaseGain:INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        private String pitch = "100";
        private String roll= "100";
        private String yaw= "100";
        private String vert = "100";
        /// <summary>
        /// While true, setters skip the color change, UpdateDataAPU1 and the timer restart, but
        /// still notify bindings.
        /// </summary>
        public bool mask = false;
        /// <summary>
        /// There is one EditColor per value. A setter switches only its own entry to LoadingColor,
        /// and nothing in this class sets it back.
        /// </summary>
        public EditColor PitchColor = new EditColor();
        public EditColor RollColor = new EditColor();
        public EditColor YawColor = new EditColor();
        public EditColor VertColor = new EditColor();
        public event PropertyChangedEventHandler PropertyChanged;
        public BaseGain(ForeGroundData b)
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
        public String Pitch
        {
            set
            {
                if (this.pitch != value)
                {
                    this.pitch = value;
                    NotifyPropertyChange("Pitch");

                    // Notification happens before this branch, so bindings see the new text
                    // whether or not mask is set.
                    if (!mask)
                    {
                        PitchColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            } get { return pitch; }
        }

        public String Roll
        {
            set
            {
                if (roll != value)
                {
                    roll = value;
                    NotifyPropertyChange("Roll");
                    if (!mask)
                    {
                        RollColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            }
            get { return roll; }
        }

        public String Yaw
        {
            set
            {
                if (yaw != value)
                {
                    yaw = value;
                    NotifyPropertyChange("Yaw");
                    if (!mask)
                    {
                        YawColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            } get { return yaw; }
        }

        public String Vert
        {
            set
            {
                if (vert != value)
                {
                    vert = value;
                    NotifyPropertyChange("Vert");
                    if (!mask)
                    {
                        VertColor.Color = BaseData.LoadingColor;
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            } get { return vert; }

        }
    }
}
