/*
 * Exposes one bindable text value, Height, which starts as "0" and is announced through
 * PropertyChanged on every assignment.
 */
using System.ComponentModel;


namespace UserInterface.Modle.ForeGround.ToolPageItem
{
    public class BaroItem:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        private string height = "0";
        public string Height
        {
            get { return height; }
            // Notifies even when the same value is assigned again, since no comparison is made
            // before the event is raised.
            set
            {
                height = value;
                NotifyPropertyChange("Height");
            }
        }
    }
}
