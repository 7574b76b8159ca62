/*
 * Holds one received packet after its fields are split out: the source and destination nodes, the
 * packet type, the function code and the raw payload.
 */
namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using System;

    public class UAVReceivedPacketEventArgs : EventArgs
    {
        public byte[] LoadData;
        public AssistantManager.UAVDevice.UAVUpToolNode DestinationNode;
        public AssistantManager.UpgradeControl.UAVLoadFunction LoadFunction;
        public AssistantManager.UpgradeControl.UAVPacketType PacketType;
        public AssistantManager.UAVDevice.UAVUpToolNode SourceNode;
    }
}
