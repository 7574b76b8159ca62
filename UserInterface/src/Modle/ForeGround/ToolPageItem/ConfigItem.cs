/*
 * Holds one status message for the tool page and tells bound views whenever it is set.
 */
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.ToolPageItem
{
    /// <summary>
    /// Bindable result text of parameter export, import and factory settings.
    /// </summary>
    public class ConfigItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts empty so nothing shows before the first result; every set notifies, even with the
        /// same text.
        /// </summary>
        private string hit = "";
        public string Hit
        {
            get { return hit; }
            set
            {
                hit = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Hit"));
                }
            }
        }
    }
}
