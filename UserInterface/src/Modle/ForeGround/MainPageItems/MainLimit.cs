/*
 * Exposes two bindable text limits, Height and R, which hold strings with their unit and start at
 * "50m" and "1000m". The setters raise PropertyChanged on every write, even an unchanged one, and
 * pass nothing on.
 */
using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    public class MainLimit:INotifyPropertyChanged
    {
        private String height="50m";
        private String r = "1000m";

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public String Height
        {
            get { return height; }
            set { height = value; NotifyPropertyChange("Height"); }
        }

        public String R
        {
            get { return r; }
            set { r = value; NotifyPropertyChange("R");}
        }
    }
}
