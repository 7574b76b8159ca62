using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    /// <summary>
    /// Warning voltage shown on the main page as text with the unit, such as "11.8V".
    /// </summary>
    public class MainVolate : INotifyPropertyChanged
    {
        private String volate;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public String Volate
        {
            get { return volate; }
            set { volate = value; NotifyPropertyChange("Volate"); }
        }
    }
}
