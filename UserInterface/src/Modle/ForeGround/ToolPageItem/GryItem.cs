/*
 * Holds bindable text fields for three axes, a mode and three temperature-named values, plus a
 * byte flag and a LedItems object for data binding. Each setter stores the value and then raises
 * PropertyChanged with the matching name, so callers only assign properties. The LedItems object
 * is created once in the constructor and exposed read-only.
 */
using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.ToolPageItem
{
    public class GryItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Creating the LedItems here means GyrableAbleLED is never null after construction and
        /// always returns the same instance, so bindings to it stay attached.
        /// </summary>
        public GryItem()
        {
            gyrableAbleLED = new MainWindowItems.LedItems();
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        /// <summary>
        /// Each text field defaults to "0" so a bound view shows a value before the first
        /// assignment.
        /// </summary>
        private string myGyrX = "0";
        public string GyrX
        {
            get { return myGyrX; }
            set
            {
                myGyrX = value;
                NotifyPropertyChange("GyrX");
            }
        }
        private string myGyrY = "0";
        public string GyrY
        {
            get { return myGyrY; }
            set
            {
                myGyrY = value;
                NotifyPropertyChange("GyrY");
            }
        }
        private string myGyrZ = "0";
        public string GyrZ
        {
            get { return myGyrZ; }
            set
            {
                myGyrZ = value;
                NotifyPropertyChange("GyrZ");
            }
        }
        private string myGyrMode = "0";
        public string GyrMode
        {
            get { return myGyrMode; }
            set
            {
                myGyrMode = value;
                NotifyPropertyChange("GyrMode");
            }
        }
        private string myGyrXTemp = "0";
        public string GyrXTemp
        {
            get { return myGyrXTemp; }
            set
            {
                myGyrXTemp = value;
                NotifyPropertyChange("GyrXTemp");
            }
        }
        private string myGyrYTemp = "0";
        public string GyrYTemp
        {
            get { return myGyrYTemp; }
            set
            {
                myGyrYTemp = value;
                NotifyPropertyChange("GyrYTemp");
            }
        }
        private string myGyrZTemp = "0";
        public string GyrZTemp
        {
            get { return myGyrZTemp; }
            set
            {
                myGyrZTemp = value;
                NotifyPropertyChange("GyrZTemp");
            }
        }
        /// <summary>
        /// Starts at 0, the byte default, because unlike the text fields it has no explicit initial
        /// value.
        /// </summary>
        private Byte gyrable;

        public Byte Gyrable
        {
            get {  return gyrable; }
            set { gyrable = value;
            NotifyPropertyChange("Gyrable");
            }
        }
        
        private MainWindowItems.LedItems gyrableAbleLED;

        /// <summary>
        /// Has a getter only, so callers cannot replace the instance, and no change event is ever
        /// raised for it.
        /// </summary>
        public MainWindowItems.LedItems GyrableAbleLED
        {
            get { return gyrableAbleLED; }
        }



    }
}
