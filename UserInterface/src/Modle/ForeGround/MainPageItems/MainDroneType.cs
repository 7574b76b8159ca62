/*
 * Binds the drone sub-type text, "无" by default, to the view.
 */
namespace UserInterface.Modle.ForeGround.MainPageItems
{
    using System.ComponentModel;

    public class MainDroneType : INotifyPropertyChanged
    {
        private string mySubDroneType = "无";

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public string SubType
        {
            get
            {
                return this.mySubDroneType;
            }
            set
            {
                // There is no equality check, so assigning the same text still raises
                // PropertyChanged for SubType.
                this.mySubDroneType = value;
                this.NotifyPropertyChange("SubType");
            }
        }
    }
}
