/*
 * Reports a firmware read stage change for one device node, with a note.
 */
namespace AssistantManager.UpgradeControl
{
    using AssistantManager.UAVDevice;
    using System;

    public class FirmwareStatusChangeEventArgs : EventArgs
    {
        public FirmwareStatus CurrentStatus;
        public string DevNote;
        public UAVUpToolNode DeviceNode;
    }
}
