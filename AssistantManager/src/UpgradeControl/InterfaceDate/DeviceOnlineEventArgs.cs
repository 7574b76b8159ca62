/*
 * Reports a node coming online, with its id and version. Both default to empty strings.
 */
namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using AssistantManager.UAVDevice;
    using System;

    public class DeviceOnlineEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode;
        public string DeviceId = "";
        public string DeviceVersion = "";
    }
}
