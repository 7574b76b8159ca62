/*
 * Reports the version string of one device node.
 */
namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using AssistantManager.UAVDevice;
    using System;

    public class UpdateVersionEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode;
        public string DeviceVersion;
    }
}
