namespace UserInterface.Modle.ForeGround.BasePageItem
{
    using System.Windows;
    using UserInterface.View.Base;

    /// <summary>
    /// 基础界面电机测试相关数据项
    /// </summary>
    public class BaseEngineTest : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChanged;
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 基础数据
        /// </summary>
        private ForeGroundData BaseData;

        /// <summary>
        /// The engineTestState.
        /// </summary>
        private byte engineTestState = 0;

        /// <summary>
        /// The engineStatShow.
        /// </summary>
        private string engineStatShow = "电机测试";

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseEngineTest"/> class.
        /// </summary>
        public BaseEngineTest(ForeGroundData b)
        {
            // The data object must not be null, because any change to EngineTestState calls into
            // it.
            this.BaseData = b;
        }

        /// <summary>
        /// Gets or sets the EngineTestState.
        /// </summary>
        public byte EngineTestState
        {
            get
            {
                return this.engineTestState;
            }

            set
            {
                // A change is sent with UpdateDataAPU1 at once. There is no mask here, so every
                // change is sent whatever its source. No PropertyChanged is raised, and no refresh
                // timer is restarted.
                if (this.engineTestState != value)
                {
                    this.engineTestState = value;
                    this.BaseData.UpdateDataAPU1();
                }
            }
        }

        /// <summary>
        /// Gets or sets the EngineStatShow.
        /// </summary>
        public string EngineStatShow
        {
            get
            {
                return this.engineStatShow;
            }

            set
            {
                // Display text only; changing it sends nothing to the aircraft.
                if (this.engineStatShow != value)
                {
                    this.engineStatShow = value;
                    this.NotifyPropertyChange("EngineStatShow");
                }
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
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(proper));
            }
        }
    }
}
