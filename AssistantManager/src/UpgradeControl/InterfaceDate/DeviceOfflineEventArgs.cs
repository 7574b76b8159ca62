/*
 * Names the device node that went offline.
 */
namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using AssistantManager.UAVDevice;
    using System;

    public class DeviceOfflineEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode;
    }
}
