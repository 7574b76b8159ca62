namespace UserInterface.Modle.ForeGround.MainPageItems
{
    /// <summary>
    /// 当前速度限制项.
    /// </summary>
    public class MainSpeedLimit : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChanged;
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The maxLatVert.
        /// </summary>
        private string maxLatVert = "7m/s";

        /// <summary>
        /// The maxLonVert.
        /// </summary>
        private string maxLonVert = "4m/s";

        /// <summary>
        /// The maxVerVert.
        /// </summary>
        private string maxVerVert = "2m/s";

        /// <summary>
        /// Initializes a new instance of the <see cref="MainSpeedLimit"/> class.
        /// </summary>
        public MainSpeedLimit()
        {       
        }

        /// <summary>
        /// Gets or sets the MaxLatVert.
        /// </summary>
        public string MaxLatVert
        {
            get
            {
                return this.maxLatVert;
            }

            set
            {
                // The text carries its unit, as the "7m/s" default shows. The limit setters store
                // and notify on every assignment and send nothing to the aircraft, so callers must
                // format the value fully before setting it.
                this.maxLatVert = value;
                this.NotifyPropertyChange("MaxLatVert");
            }
        }

        /// <summary>
        /// Gets or sets the MaxLonVert.
        /// </summary>
        public string MaxLonVert
        {
            get
            {
                return this.maxLonVert;
            }

            set
            {
                this.maxLonVert = value;
                this.NotifyPropertyChange("MaxLonVert");
            }
        }

        /// <summary>
        /// Gets or sets the MaxVerVert.
        /// </summary>
        public string MaxVerVert
        {
            get
            {
                return this.maxVerVert;
            }

            set
            {
                this.maxVerVert = value;
                this.NotifyPropertyChange("MaxVerVert");
            }
        }

        /// <summary>
        /// The NotifyPropertyChange.
        /// </summary>
        /// <param name="proper">
        /// The property name.
        /// </param>
        private void NotifyPropertyChange(string proper)
        {
            // Does nothing when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(proper));
            }
        }
    }
}
