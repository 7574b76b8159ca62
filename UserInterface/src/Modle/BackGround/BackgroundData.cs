/*
 * Stores the latest IMU reading and two APU readings, and acts as a hub for device and update
 * notifications. Each reading property replaces its stored object and then notifies any
 * subscribers, passing the new object. The ProxyEvent notifications keep no state. A producer
 * calls the matching do* method, and every handler subscribed through the public event runs
 * synchronously on that caller's thread, with this instance as sender. Subscribers must attach
 * before producers raise, because the do* methods expect at least one handler.
 */
using System;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;

namespace UserInterface.Modle.BackGround
{
    public class BackgroundData
    {
        /// <summary>
        /// Starts as a fresh instance, so Imu reads non-null until a caller assigns null.
        /// </summary>
        QuarofenAssistantImu imu = new QuarofenAssistantImu();
        public QuarofenAssistantImu Imu
        {
            get { return imu; }
            // There is no equality check, so assigning the same object again still notifies every
            // subscriber.
            set
            {
                imu = value;
                // A private event with no subscribers holds a null delegate, so this check keeps
                // the setter from throwing.
                if (ImuChange != null)
                {
                    ImuChange(this, imu);
                }
            }
        }
        /// <summary>
        /// Kept private so only this class can raise it; outside code subscribes through
        /// onImuChange.
        /// </summary>
        private event EventHandler<QuarofenAssistantImu> ImuChange;

        public event EventHandler<QuarofenAssistantImu> onImuChange
        {
            add
            {
                ImuChange += value;
            }

            remove
            {
                ImuChange -= value;
            }
        }


        /// <summary>
        /// Follows the same store-then-notify pattern as Imu.
        /// </summary>
        QuarofenAssistantApu1 apu1 = new QuarofenAssistantApu1();
        public QuarofenAssistantApu1 Apu1
        {
            get { return apu1; }
            set
            {
                apu1 = value;
                if (Apu1Change != null) {
                    Apu1Change(this, apu1);
                }
            }
        }
        private event EventHandler<QuarofenAssistantApu1> Apu1Change;

        public event EventHandler<QuarofenAssistantApu1> onApu1Change
        {
            add
            {
                Apu1Change += value;
            }

            remove
            {
                Apu1Change -= value;
            }
        }

        /// <summary>
        /// Same pattern again; setting Apu2 notifies only Apu2 subscribers.
        /// </summary>
        QuarofenAssistantApu2 apu2 = new QuarofenAssistantApu2();
        public QuarofenAssistantApu2 Apu2
        {
            get { return apu2; }
            set
            {
                apu2 = value;
                if (Apu2Change != null)
                {
                    Apu2Change(this, apu2);
                }
            }
        }

        private event EventHandler<QuarofenAssistantApu2> Apu2Change;

        public event EventHandler<QuarofenAssistantApu2> onApu2Change
        {
            add
            {
                Apu2Change += value;
            }

            remove
            {
                Apu2Change -= value;
            }
        }
        /// <summary>
        /// Each ProxyEvent channel below has a private delegate, a public add/remove wrapper and a
        /// do* method that raises it.
        /// </summary>
        private event EventHandler<ProxyEvent> updateVersion;

        public event EventHandler<ProxyEvent> UpdateVersion
        {
            add
            {
                this.updateVersion += value;
            }

            remove
            {
                this.updateVersion -= value;
            }
        }

        public void doUpdateVersion(ProxyEvent e)
        {
            // Unlike the property setters, there is no null check, so calling this with no
            // subscriber throws NullReferenceException.
            this.updateVersion(this, e);
        }



        private event EventHandler<ProxyEvent> statusChange;

        public event EventHandler<ProxyEvent> StatusChange
        {
            add
            {
                this.statusChange += value;
            }

            remove
            {
                this.statusChange -= value;
            }
        }

        public void doStatusChange(ProxyEvent e)
        {
            this.statusChange(this, e);
        }


        private event EventHandler<ProxyEvent> deviceOnline;

        public event EventHandler<ProxyEvent> DeviceOnline
        {
            add
            {
                this.deviceOnline += value;
            }

            remove
            {
                this.deviceOnline -= value;
            }
        }

        public void doDeviceOnline(ProxyEvent e)
        {
            // Same precondition as doUpdateVersion: at least one DeviceOnline handler must be
            // attached.
            this.deviceOnline(this, e);
        }

        private event EventHandler<ProxyEvent> deviceOffline;

        public event EventHandler<ProxyEvent> DeviceOffline
        {
            add
            {
                this.deviceOffline += value;
            }

            remove
            {
                this.deviceOffline -= value;
            }
        }

        public void doDeviceOffline(ProxyEvent e)
        {
            this.deviceOffline(this, e);
        }

        /// <summary>
        /// A separate delegate from updateVersion, so raising one of them never reaches handlers of
        /// the other.
        /// </summary>
        private event EventHandler<ProxyEvent> versionUpdate;

        public event EventHandler<ProxyEvent> VersionUpdate
        {
            add
            {
                this.versionUpdate += value;
            }

            remove
            {
                this.versionUpdate -= value;
            }
        }

        public void doVersionUpdate(ProxyEvent e)
        {
            this.versionUpdate(this, e);
        }


        private event EventHandler<ProxyEvent> progress;

        public event EventHandler<ProxyEvent> Progress
        {
            add
            {
                this.progress += value;
            }

            remove
            {
                this.progress -= value;
            }
        }

        public void doProgress(ProxyEvent e)
        {
            this.progress(this, e);
        }


        private event EventHandler<ProxyEvent> firmwareStatus;

        public event EventHandler<ProxyEvent> FirmwareStatus
        {
            add
            {
                this.firmwareStatus += value;
            }

            remove
            {
                this.firmwareStatus -= value;
            }
        }

        public void doFirmwareStatus(ProxyEvent e)
        {
            // A handler that throws stops the remaining handlers and passes the exception back to
            // this caller.
            this.firmwareStatus(this, e);
        }


        private event EventHandler<ProxyEvent> configStatus;
        
        public event EventHandler<ProxyEvent> ConfigStatus
        {
            add
            {
                this.configStatus += value;
            }

            remove
            {
                this.configStatus -= value;
            }
        }

        public void doConfigStatus(ProxyEvent e)
        {
            this.configStatus(this, e);
        }


        private event EventHandler<ProxyEvent> ymodeUpdata;

        public event EventHandler<ProxyEvent> YmodeUpdata
        {
            add
            {
                this.ymodeUpdata += value;
            }

            remove
            {
                this.ymodeUpdata -= value;
            }
        }

        public void doYmodeUpdata(ProxyEvent e)
        {
            // Same precondition: subscribe to YmodeUpdata before any producer calls this.
            this.ymodeUpdata(this, e);
        }
    }

}
