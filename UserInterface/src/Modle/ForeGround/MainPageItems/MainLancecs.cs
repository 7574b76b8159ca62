/*
 * Binds the display string in Lance, "100%" by default, to the view.
 */
namespace UserInterface.Modle.ForeGround.MainPageItems
{
    using System.ComponentModel;

    public class MainLancecs : INotifyPropertyChanged
    {
        private string myLances = "100%";

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public string Lance
        {
            get
            {
                return this.myLances;
            }
            set
            {
                // Unlike BaseRcChannel, this setter notifies on every assignment, even when the
                // value is unchanged.
                this.myLances = value;
                this.NotifyPropertyChange("Lance");
            }
        }
    }
}
