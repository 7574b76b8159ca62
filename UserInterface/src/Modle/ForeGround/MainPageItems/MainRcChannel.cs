/*
 * Holds one remote-control channel's calibration points and live reading as 16-bit values for
 * binding; nothing orders Min, Mid and Max against each other, and nothing is sent from here.
 */
using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    /// <summary>
    /// One remote-control channel on the main page: calibration Max, Mid, Min and the scaled
    /// Current reading. Setters notify on every assignment.
    /// </summary>
    public class MainRcChannel : INotifyPropertyChanged
    {
        private Int16 max;
        private Int16 mid;
        private Int16 min;
        private Int16 current;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached, with the name the bindings listen for.
        /// </summary>
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public Int16 Max
        {
            get { return max; }
            // Notifies even when the value is unchanged, so a repeated reading still refreshes
            // bound views.
            set { max = value; NotifyPropertyChange("Max"); }
        }

        public Int16 Mid
        {
            get { return mid; }
            set { mid = value; NotifyPropertyChange("Mid"); }
        }

        public Int16 Min
        {
            get { return min; }
            set { min = value; NotifyPropertyChange("Min"); }
        }

        public Int16 Current
        {
            get { return current; }
            set { current = value; NotifyPropertyChange("Current"); }
        }
    }
}
