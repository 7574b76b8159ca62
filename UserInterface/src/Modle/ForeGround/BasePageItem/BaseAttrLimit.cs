/*
 * Bindable pitch and roll limit strings; each change notifies, and unless mask is true, marks its
 * EditColor with ForeGroundData.LoadingColor, pushes through UpdateDataAPU1 and restarts the base
 * APU1 refresh timer.
 */
using System.ComponentModel;
using UserInterface.Modle.ForeGround.AdvancePageItems;


namespace UserInterface.Modle.ForeGround.BasePageItem
{

    public class BaseAttrLimit : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        public EditColor PitchColor = new EditColor();
        public EditColor RollColor = new EditColor();
        public BaseAttrLimit(ForeGroundData b)
        {
            BaseData = b;
        }
        
        /// <summary>
        /// When true, edits still notify but nothing is pushed and the colors stay as they are.
        /// </summary>
        public bool mask = false;
 
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }


        /// <summary>
        /// Compared by string value, so "12" and "12.0" count as different and both trigger a push.
        /// </summary>
        private string pitchLimit = "12"; 
        public string PitchLimit
        {
            set
            {
                if (pitchLimit != value)
                {
                   
                    pitchLimit = value;
                     
                    // Notification comes before the mask check, so bindings update even while mask
                    // is set.
                    NotifyPropertyChange("PitchLimit") ;
                     if (!mask)
                     {
                         PitchColor.Color = BaseData.LoadingColor;
                         BaseData.UpdateDataAPU1();
                         BaseData.BaseApu1ReflushTimerRestart();
                     }
                     
                }
            }
            get
            {
                return pitchLimit;
            }
        }
        private string rollLimit = "12"; 
        public string RollLimit
        {
            set
            {
                if (rollLimit != value)
                {
                   
                    rollLimit = value;
                   
                    NotifyPropertyChange("RollLimit"); 
                    if (!mask)
                    {
                        RollColor.Color = BaseData.LoadingColor;
                        // Push happens before the timer restart, in the same order as PitchLimit.
                        BaseData.UpdateDataAPU1();
                       
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            }
            get
            {
                return rollLimit;
            }
        }
    }
}
