/*
 * Carries the list of available versions for one device node.
 */
namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using AssistantManager.UAVDevice;
    using System;

    public class VersionUpdateEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode;
        public string[] VersionList;
    }
}
