/*
 * Abstract frame that can check whether its payload is complete, compute its checksum, serialize
 * itself and turn itself into a typed message.
 */
namespace PhysicalInterface.Message
{
    public abstract class Packet
    {
        public abstract bool payloadIsFilled();

        public abstract void generateCRC();

        public abstract byte[] encodePacket();

        public abstract Messages unpack();
    }
}
