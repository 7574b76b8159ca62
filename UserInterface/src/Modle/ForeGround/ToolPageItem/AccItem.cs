namespace UserInterface.Modle.ForeGround.ToolPageItem
{
    using System.Windows;
    using UserInterface.Modle.ForeGround.MainWindowItems;

    /// <summary>
    /// 加速度计数据项
    /// </summary>
    public class AccItem : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChanged;
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The accX.
        /// </summary>
        private string myAccX = "0";

    /// <summary>
    /// The accY.
    /// </summary>
    private string myAccY = "0";

    /// <summary>
    /// The accZ.
    /// </summary>
    private string myAccZ = "0";

    /// <summary>
    /// The accMode.
    /// </summary>
    private string myAccMode = "0";

    /// <summary>
    /// The accable.
    /// </summary>
    private byte accable = 1;

    /// <summary>
    /// The accAbleLED.
    /// </summary>
    private LedItems accAbleLED = new LedItems();

    /// <summary>
    /// Initializes a new instance of the <see cref="AccItem"/> class.
    /// </summary>
    public AccItem()
    {     
    }

    /// <summary>
    /// Gets or sets the AccX.
    /// </summary>
    public string AccX
        {
            get
            {
                return this.myAccX;
            }

            set
            {
                // The reading setters store and notify on every assignment with no equality check,
                // so a repeated reading still refreshes the binding. Values arrive as ready-made
                // text, and nothing here is sent back to the aircraft.
                this.myAccX = value;
                this.NotifyPropertyChange("AccX");
            }
        }

        /// <summary>
        /// Gets or sets the AccY.
        /// </summary>
        public string AccY
        {
            get
            {
                return this.myAccY;
            }

            set
            {
                this.myAccY = value;
                this.NotifyPropertyChange("AccY");
            }
        }

        /// <summary>
        /// Gets or sets the AccZ.
        /// </summary>
        public string AccZ
        {

            get
            {
                return this.myAccZ;
            }

            set
            {
                this.myAccZ = value;
                this.NotifyPropertyChange("AccZ");
            }
        }


        /// <summary>
        /// Gets or sets the AccMode.
        /// </summary>
        public string AccMode
        {
            get
            {
                return this.myAccMode;
            }

            set
            {
                this.myAccMode = value;
                // The notified name is AccMode, the name of the property.
                this.NotifyPropertyChange("AccMode");
            }
        }

        /// <summary>
        /// Gets or sets the accable.
        /// </summary>
        public byte Accable
        {

            get
            {
                return this.accable;
            }

            set
            {
                // Only the byte changes here; this setter does not update AccAbleLED.
                this.accable = value;
                this.NotifyPropertyChange("Accable");
            }
        }

        /// <summary>
        /// Gets the AccAbleLED.
        /// </summary>
        public LedItems AccAbleLED
        {

            // Get-only: the same LedItems instance is returned for the object's whole life, so
            // bindings keep one object and watch its own properties.
            get
            {
                return this.accAbleLED;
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
