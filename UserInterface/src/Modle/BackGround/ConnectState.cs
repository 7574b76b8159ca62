/*
 * Holds two connection states, one named Imu and one Apu, and notifies subscribers whenever either
 * is assigned. Each event's add and remove accessors combine handlers into a private delegate
 * field. The matching property setter stores the value first and then invokes that delegate
 * synchronously, so handlers that read the property see the new value.
 */
using System;

namespace UserInterface.Modle.BackGround
{
    public class ConnectState
    {
        public ConnectState()
        {
        }

        private EventHandler<StateEventArgs> ImuStateChange;
        public event EventHandler<StateEventArgs> onImuStateChange
        {
            add
            {
                ImuStateChange += value;
            }

            remove
            {
                ImuStateChange -= value;
            }
        }
        private StateEventArgs imuState;
        public StateEventArgs ImuState
        {
            get { return imuState; }
            set
            {
                imuState = value;
                // Fires on every assignment, even when the value is unchanged or null. The null
                // check skips the call while nobody is subscribed.
                if (ImuStateChange != null) ImuStateChange(this, imuState);
            }
        }
       
        private EventHandler<StateEventArgs> ApuStateChange;
        public event EventHandler<StateEventArgs> onApuStateChange
        {
            add
            {
                ApuStateChange += value;
            }

            remove
            {
                ApuStateChange -= value;
            }
        }
         private StateEventArgs apuState;
        public StateEventArgs ApuState
        {
            get { return apuState; }
            set
            {
                apuState = value;
                if (ApuStateChange != null) ApuStateChange(this, apuState);
            }
        }
        
    }
}
