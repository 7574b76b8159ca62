/*
 * Reports the YModem transfer status for one device node.
 */
namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using AssistantManager.UAVDevice;
    using AssistantManager.YModemControl;
    using System;

    public class YModemUpdateEventArgs : EventArgs
    {
        public TransferStatus CurrentStatus;
        public UAVUpToolNode DeviceNode;
    }
}
