/*
 * Holds one RC channel's Max, Mid, Min and Current values as shorts for data binding, and raises
 * PropertyChanged with the property's name only when a value actually changes.
 */
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.BasePageItem
{
    public class BaseRcChannel : INotifyPropertyChanged
    {
        /// <summary>
        /// A plain public field, so writing it raises no PropertyChanged.
        /// </summary>
        public bool mask;
        private ForeGroundData BaseData;

        public BaseRcChannel(ForeGroundData b)
        {
            this.BaseData = b;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        /// <summary>
        /// The defaults give a range of -1 to 1 around a mid and current value of 0. The setters do
        /// not check that Min ≤ Mid ≤ Max or that Current stays in range.
        /// </summary>
        private short max = 1;
        private short mid = 0;
        private short min = -1;
        private short current = 0;

        public short Max
        {
            get
            {
                return this.max;
            }
            set
            {
                // Assigning the value it already holds raises no notification.
                if (this.max != value)
                {
                    this.max = value;
                    this.NotifyPropertyChange("Max");
                }
            }
        }

        public short Mid
        {
            get
            {
                return this.mid;
            }
            set
            {
                if (this.mid != value)
                {
                    this.mid = value;
                    this.NotifyPropertyChange("Mid");
                }
            }
        }

        public short Min
        {
            get
            {
                return this.min;
            }
            set
            {
                if (this.min != value)
                {
                    this.min = value;
                    this.NotifyPropertyChange("Min");
                }
            }
        }

        public short Current
        {
            get
            {
                return this.current;
            }
            set
            {
                if (this.current != value)
                {
                    this.current = value;
                    this.NotifyPropertyChange("Current");
                }
            }
        }
    }
}
