/*
 * Holds the result of a firmware read. Its defaults give an empty, not-ready result, which is what
 * the folder reader sends on failure.
 */
namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;

    public class ReadFirmwareFinishEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode = UAVUpToolNode.NODE_ID_GCS;
        public byte[] FirmwareData = new byte[0];
        public string FirmwareMD5 = "";
        public string FirmwareName = "";
        public string FirmwareNote = "";
        public bool IsFirmwareReady;
    }
}
