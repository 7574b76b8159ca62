/*
 * Abstract base for packet messages: it holds the six frame header bytes and requires subclasses
 * to encode themselves with pack and to decode a payload with unpack.
 */
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Message;

namespace PhysicalInterface.Message.QuarofenMessage
{
    public abstract class QuarofenMessages : Messages
    {

        public byte frmctrl;
        public byte DstNode;
        public byte SrcNode;
        public byte payloadlen;
        public byte uAFN_MSB;
        public byte uAFN_LSB;

        public abstract QuarofenPacket pack();
        public abstract void unpack(QuarofenPayload payload);

        public QuarofenMessages()
        {
        }

        public QuarofenMessages(QuarofenPacket packet)
        {
        }
    };
}
