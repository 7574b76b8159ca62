namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using AssistantManager.UAVDevice;
    using System;

    /// <summary>
    /// Reports the upgrade progress of one device node, in percent.
    /// </summary>
    public class ProgressUpdateEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode;
        public int Percent;
    }
}
