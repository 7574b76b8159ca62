/*
 * Binds the State text, "开始" by default, to the view.
 */
namespace UserInterface.Modle.ForeGround.ToolPageItem
{
    using System.ComponentModel;

    public class StateItem : INotifyPropertyChanged
    {
        private string myState = "开始";

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public string State
        {
            get
            {
                return this.myState;
            }
            set
            {
                // Every assignment notifies, so re-setting the same text still makes bound
                // controls refresh.
                this.myState = value;
                this.NotifyPropertyChange("State");
            }
        }
    }
}
