/*
 * Event data that carries one Packet, used both for sendData and for the receive event.
 */
using PhysicalInterface.Message;


namespace PhysicalInterface.Interface.EventData
{
    public class packMes : System.EventArgs
    {
        private Packet receivedPacket { get; set; }

        public packMes(Packet packet)
        {
            receivedPacket = packet;
        }

        public Packet getPackage()
        {
            return receivedPacket;
        }
    }
}
