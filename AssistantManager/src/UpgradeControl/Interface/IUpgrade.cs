/*
 * Defines the base class for firmware upgrade controllers, which sits between a UI observer and a
 * packet transport. Derived classes handle incoming packets and report progress through the
 * protected raise methods, each of which fires one of eight private events. addStateNotify
 * connects an observer's handlers to those events. addAction connects a transport's SendPacket to
 * the outbound sendPacket event. The matching delete methods undo those connections.
 */
using System;
using AssistantManager.UpgradeControl.InterfaceDate;
using AssistantManager.UAVDevice;

namespace AssistantManager.UpgradeControl.Interface
{
    public abstract class IUpgrade : IDisposable
    {
        /// <summary>
        /// This holds only the observer most recently passed to addStateNotify. deleteStateNotify
        /// sets it to null whichever observer it is given.
        /// </summary>
        private IUpgradeObserver clientHandle;
        /// <summary>
        /// This is set by addAction and cleared by deleteAction, following the same pattern as
        /// clientHandle.
        /// </summary>
        private IUpgradeIO ioHandle;

        /// <summary>
        /// These events have no access modifier, so they are private. Code outside this class can
        /// attach handlers only through addStateNotify.
        /// </summary>
        event EventHandler<UpdateVersionEventArgs> updateVersion;
        event EventHandler<StatusChangeEventArgs> statusChange;
        event EventHandler<DeviceOnlineEventArgs> deviceOnline;
        event EventHandler<DeviceOfflineEventArgs> deviceOffline;
        event EventHandler<VersionUpdateEventArgs> versionUpdate;
        event EventHandler<ProgressUpdateEventArgs> progressUpdate;
        event EventHandler<YModemUpdateEventArgs> yModemUpdate;
        event EventHandler<FirmwareStatusChangeEventArgs> firmwareStatusChange;

        /// <summary>
        /// The signature has the EventHandler shape, so it can be attached directly as a handler
        /// for an incoming-packet event.
        /// </summary>
        public abstract void ReceivedPacket(object sender, UAVReceivedPacketEventArgs e);
        public abstract void ProcessControl(bool Args);
        public abstract void setUpgradeDevNum(int Args);
        public abstract void setUpgradeSwitch(bool Args);
        public abstract void Dispose();

        protected int myState = 5;

        #region Interface Event
        /// <summary>
        /// A null check makes raising with no subscribers a no-op. Any exception from a subscriber
        /// is swallowed, and because multicast invocation stops at the handler that throws,
        /// subscribers after it miss that event. The other seven raise methods and SendPacket
        /// follow the same pattern.
        /// </summary>
        protected void UpdateVersion(object sender, UpdateVersionEventArgs e)
        {
            try
            {
                if (updateVersion != null)
                {
                    updateVersion(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void StatusChange(object sender, StatusChangeEventArgs e)
        {
            try
            {
                if (statusChange != null)
                {
                    statusChange(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void DeviceOnline(object sender, DeviceOnlineEventArgs e)
        {
            try
            {
                if (deviceOnline != null)
                {
                    deviceOnline(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void DeviceOffline(object sender, DeviceOfflineEventArgs e)
        {
            try
            {
                if (deviceOffline != null)
                {
                    deviceOffline(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void VersionUpdate(object sender, VersionUpdateEventArgs e)
        {
            try
            {
                if (versionUpdate != null)
                {
                    versionUpdate(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void ProgressUpdate(object sender, ProgressUpdateEventArgs e)
        {
            try
            {
                if (progressUpdate != null)
                {
                    progressUpdate(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void YModemUpdate(object sender, YModemUpdateEventArgs e)
        {
            try
            {
                if (yModemUpdate != null)
                {
                    yModemUpdate(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        protected void FirmwareStatusChange(object sender, FirmwareStatusChangeEventArgs e)
        {
            try
            {
                if (firmwareStatusChange != null)
                {
                    firmwareStatusChange(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }

        public abstract void SetSelectVersion(UAVUpToolNode DeviceNode, string SelectVersion);
        /// <summary>
        /// Re-reads the firmware folder's version lists for the devices that are online.
        /// </summary>
        public abstract void FileUpdate();
        #endregion
        #region External Event
        /// <summary>
        /// Unlike the UI events, this event is protected, so derived classes can attach to it as
        /// well as addAction. Packets raised through SendPacket reach every attached transport.
        /// </summary>
        protected event EventHandler<UAVSendPacketEventArgs> sendPacket;
        protected void SendPacket(object sender, UAVSendPacketEventArgs e)
        {
            try
            {
                if (sendPacket != null)
                {
                    sendPacket(sender, e);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 注册UI函数
        /// <summary>
        /// Each call attaches the handlers again, so calling it twice with the same observer
        /// delivers every event twice. A null observer throws on the first subscription, which is
        /// caught, so false is returned with nothing attached. A failure partway through would
        /// leave the earlier handlers attached.
        /// </summary>
        public bool addStateNotify(IUpgradeObserver observer)
        {
            try
            {
                this.updateVersion += observer.updateVersion;
                this.statusChange += observer.statusChange;
                this.deviceOnline += observer.deviceOnline;
                this.deviceOffline += observer.deviceOffline;
                this.versionUpdate += observer.versionUpdate;
                this.progressUpdate += observer.progressUpdate;
                this.yModemUpdate += observer.yModemUpdate;
                this.firmwareStatusChange += observer.firmwareStatusChange;
                // Only this last reference is replaced. Handlers from an earlier observer stay
                // attached until deleteStateNotify is called with that observer.
                this.clientHandle = observer;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Removing a handler that was never attached changes nothing and raises no error. Each
        /// removal drops one attachment, so an observer added twice needs two calls before it is
        /// fully detached.
        /// </summary>
        public bool deleteStateNotify(IUpgradeObserver observer)
        {
            // With no observer given there is nothing to unsubscribe.
            if (observer == null)
            {
                return true;
            }
            try
            {
                this.updateVersion -= observer.updateVersion;
                this.statusChange -= observer.statusChange;
                this.deviceOnline -= observer.deviceOnline;
                this.deviceOffline -= observer.deviceOffline;
                this.versionUpdate -= observer.versionUpdate;
                this.progressUpdate -= observer.progressUpdate;
                this.yModemUpdate -= observer.yModemUpdate;
                this.firmwareStatusChange -= observer.firmwareStatusChange;
                this.clientHandle = null;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A null upgradeIO throws when its SendPacket is read, so false is returned. Adding the
        /// same transport twice sends each packet to it twice.
        /// </summary>
        public bool addAction(IUpgradeIO upgradeIO)
        {
            try
            {
                this.sendPacket += upgradeIO.SendPacket;
                this.ioHandle = upgradeIO;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only upgradeIO's handler is removed, yet ioHandle is cleared e when it held a
        /// different transport.
        /// </summary>
        public bool deleteAction(IUpgradeIO upgradeIO)
        {
            if (upgradeIO == null)
            {
                return true;
            }
            try
            {
                // If the handler was not attached this removal does nothing, but the next line
                // still clears ioHandle.
                this.sendPacket -= upgradeIO.SendPacket;
                this.ioHandle = null;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
