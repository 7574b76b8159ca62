/*
 * Holds the pitch and roll limit texts as bindable properties, both starting at "12°"; each setter
 * stores the new string and raises PropertyChanged with the property's name, so a bound view
 * refreshes.
 */
using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    public class MainAttrLimit:INotifyPropertyChanged
    {
        private String pitchLimit = "12°";
        private String rollLimit = "12°";

        public MainAttrLimit()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; the name passed must match the property name
        /// exactly, or bound controls are not updated.
        /// </summary>
        private void NotifyPropertyChange(String proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public String PitchLimit
        {
            get
            {
                return this.pitchLimit;
            }
            set
            {
                this.pitchLimit = value;
                this.NotifyPropertyChange("PitchLimit");
            }
        }

        public String RollLimit
        {
            get
            {
                return this.rollLimit;
            }
            set
            {
                this.rollLimit = value;
                this.NotifyPropertyChange("RollLimit");
            }
        }


    }
}
