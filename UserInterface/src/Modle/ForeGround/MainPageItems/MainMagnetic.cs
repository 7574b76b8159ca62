/*
 * Exposes a calibration state byte, starting at 0, to data binding. Each write raises
 * PropertyChanged, even for the same value, and nothing else is done with it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    public class MainMagnetic:INotifyPropertyChanged
    {
        private byte caliState = 0;
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        public byte CaliState
        {
            get { return caliState; }
            set { caliState = value; NotifyPropertyChange("CaliState"); }
        }
    }
}
