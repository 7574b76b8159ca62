/*
 * Holds four spraying figures as display text for the main page; whatever string is set is shown
 * unchecked.
 */
using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    /// <summary>
    /// Spraying settings shown on the main page as text without units. Setters notify on every
    /// assignment and send nothing.
    /// </summary>
    public class MainSplash : INotifyPropertyChanged
    {
        /// <summary>
        /// All four start null until first set.
        /// </summary>
        private String splashSpeed;
        private String landWidth;
        private String velMaxRow;
        private String velMaxColum;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        public String SplashSpeed
        {
            get { return splashSpeed; }
            // Notifies on every assignment, including one with unchanged text, so a repeated
            // update still refreshes the view.
            set { splashSpeed = value; NotifyPropertyChange("SplashSpeed"); }
        }

        public String LandWidth
        {
            get { return landWidth; }
            set { landWidth = value; NotifyPropertyChange("LandWidth"); }
        }

        public String VelMaxRow
        {
            get { return velMaxRow; }
            set { velMaxRow = value; NotifyPropertyChange("VelMaxRow"); }
        }

        public String VelMaxColum
        {
            get { return velMaxColum; }
            set { velMaxColum = value; NotifyPropertyChange("VelMaxColum"); }
        }
    }
}
