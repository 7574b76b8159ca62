/*
 * A bindable display model for the integrated navigation position, holding X, Y, Z, angle and a
 * second set of X, Y, Z values as preformatted strings. Each setter stores its value and raises
 * PropertyChanged only when the text actually differs, so bound controls refresh only on real
 * changes. Subscriptions are kept in one multicast delegate field, and add and remove update it
 * without a lock.
 */
using System;
using System.Collections.Generic;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    //组合导航位置
    public class MainGnsPos : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds every PropertyChanged subscriber combined into one multicast delegate, and is null
        /// when nobody is subscribed.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler handler;
        public MainGnsPos() { }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: take a snapshot, build the combined delegate, and publish
                // it only if the field still equals the snapshot.
                System.ComponentModel.PropertyChangedEventHandler handler = this.handler;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(handler2, value);
                    // CompareExchange returns the field's current value; if another thread changed
                    // it since the snapshot, the loop repeats using that newer value, so no
                    // concurrent subscription is lost.
                    handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.handler, value2, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler handler = this.handler;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    // Delegate.Remove returns null once the last subscriber is removed, which
                    // makes NotifyPropertyChange skip raising the event.
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.handler, value2, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        /// <summary>
        /// The name passed in must match the public property name exactly, or bound controls will
        /// not refresh.
        /// </summary>
        private void NotifyPropertyChange(string proper)
        {
            if (handler != null)
            {
                // The event args carry the sender and the property name only; listeners read the
                // new value back through the getter.
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(proper));
            }
        }


        private string gnsX = "0cm";
        //bind
        public string GnsX
        {
            get { return gnsX; }
            set
            {
                // This is an ordinal string comparison, so setting the same text again raises no
                // event.
                if (gnsX != value)
                {
                    gnsX = value;
                    NotifyPropertyChange("GnsX");
                }
            }
        }
        /// <summary>
        /// Initial display text before any position data has been written.
        /// </summary>
        private string gnsY = "0cm";
        //bind
        public string GnsY
        {
            get { return gnsY; }
            set
            {
                if (gnsY != value)
                {
                    gnsY = value;
                    NotifyPropertyChange("GnsY");
                }
            }
        }
        private string gnsZ = "0cm";
        //bind
        public string GnsZ
        {
            get { return gnsZ; }
            set
            {
                if (gnsZ != value)
                {
                    gnsZ = value;
                    NotifyPropertyChange("GnsZ");
                }
            }
        }
        /// <summary>
        /// The angle's initial text ends in a degree sign, while the X, Y and Z values use cm.
        /// </summary>
        private string gnsA = "0°";
        //bind
        public string GnsA
        {
            get { return gnsA; }
            set
            {
                if (gnsA != value)
                {
                    gnsA = value;
                    NotifyPropertyChange("GnsA");
                }
            }
        }

        /// <summary>
        /// The DGns values follow the same store-then-notify pattern as the GnsX, GnsY and GnsZ
        /// properties.
        /// </summary>
        private string dgnsX = "0cm";
        //bind
        public string DGnsX
        {
            get { return dgnsX; }
            set
            {
                if (dgnsX != value)
                {
                    dgnsX = value;
                    NotifyPropertyChange("DGnsX");
                }
            }
        }
        private string dgnsY = "0cm";
        //bind
        public string DGnsY
        {
            get { return dgnsY; }
            set
            {
                if (dgnsY != value)
                {
                    dgnsY = value;
                    NotifyPropertyChange("DGnsY");
                }
            }
        }
        private string dgnsZ = "0cm";
        //bind
        public string DGnsZ
        {
            get { return dgnsZ; }
            set
            {
                if (dgnsZ != value)
                {
                    dgnsZ = value;
                    NotifyPropertyChange("DGnsZ");
                }
            }
        }
    }
}
