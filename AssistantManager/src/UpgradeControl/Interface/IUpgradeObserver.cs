/*
 * Lists the callbacks for upgrade events: a device going online or offline, firmware read stages,
 * progress, status, version lists and YModem transfer status.
 */
namespace AssistantManager.UpgradeControl.Interface
{
    using AssistantManager.UpgradeControl.InterfaceDate;

    /// <summary>
    /// Every method uses the standard event-handler signature, so an implementation can be attached
    /// to matching events directly.
    /// </summary>
    public interface IUpgradeObserver
    {
        void deviceOffline(object sender, DeviceOfflineEventArgs e);
        void deviceOnline(object sender, DeviceOnlineEventArgs e);
        void firmwareStatusChange(object sender, FirmwareStatusChangeEventArgs e);
        void progressUpdate(object sender, ProgressUpdateEventArgs e);
        void statusChange(object sender, StatusChangeEventArgs e);
        void updateVersion(object sender, UpdateVersionEventArgs e);
        void versionUpdate(object sender, VersionUpdateEventArgs e);
        void yModemUpdate(object sender, YModemUpdateEventArgs e);
    }
}
