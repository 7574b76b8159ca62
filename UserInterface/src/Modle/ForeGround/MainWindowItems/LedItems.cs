using System.ComponentModel;
using System.Windows.Media;

namespace UserInterface.Modle.ForeGround.MainWindowItems
{
    /// <summary>
    /// Bindable status light; Led starts red and is set to greenLed or redLed.
    /// </summary>
    public class LedItems : INotifyPropertyChanged
    {
        public readonly Brush greenLed = Brushes.Green;
        public readonly Brush redLed = Brushes.Red;

        public event PropertyChangedEventHandler PropertyChanged;

        private Brush led = Brushes.Red;
        public Brush Led
        {
            get { return led; }
            set
            {
                led = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Led"));
                }
            }
        }
    }
}
