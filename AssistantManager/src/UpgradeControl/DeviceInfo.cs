/*
 * Holds one device's mutable state during an upgrade: its identity, online status, available
 * versions, bindings and firmware image.
 */
namespace AssistantManager.UpgradeControl
{
    using AssistantManager.UAVDevice;

    public class DeviceInfo
    {
        public string[] BindingList = new string[0];
        public UAVUpToolNode DeviceNode = UAVUpToolNode.NODE_ID_GCS;
        public string DeviceId = "";
        public string DeviceVersion = "";
        public byte[] FirmwareData = new byte[0];
        public string FirmwareMD5 = "";
        public string FirmwareName = "";
        public bool IsBindingReady;
        public bool IsFirmwareReady;
        public bool IsOnline;
        public bool IsUpdate;
        public bool IsVersionReady;
        /// <summary>
        /// Starts at int.MaxValue before any offline time is recorded.
        /// </summary>
        public int OfflineTime = int.MaxValue;
        public string SelectVersion = "";
        public string[] TypeList = new string[0];
        public string[] VersionList = new string[0];
    }
}
