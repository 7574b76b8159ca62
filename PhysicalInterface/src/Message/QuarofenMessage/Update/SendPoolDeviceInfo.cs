/*
 * Request message that carries only a header. pack writes the frame control, the nodes, the
 * payload length and the message ID, and the decoding constructor copies the same header fields
 * from a received packet. No payload bytes are written or read.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    public class SendPoolDeviceInfo : QuarofenMessages
    {

        /// <summary>
        /// Frame control 1 puts this message in the second table of QuarofenPacket.unpack.
        /// </summary>
        public static byte QUAROFEN_MAG_TYPE = 0x1;// 发                               

        /// <summary>
        /// pack writes this field as the destination; the decoding constructor sets the inherited
        /// DstNode instead, so this field keeps its default there.
        /// </summary>
        public byte DNode = 0x1;//pvt:0x1, vfd:0x2, key:0x3
        /// <summary>
        /// Static, so every instance and every pack call uses the same source node.
        /// </summary>
        public static byte SNode = 0x5;        // 5: FROM GCS;            
        public byte[] Version = new byte[3];
        /// <summary>
        /// 0x5555, the msgID this type is decoded from when frmctrl is 1.
        /// </summary>
        public static ushort SEND_POOL_DEVICE_INFO = (ushort)QuarofenMessageUtil.QuarofenCmdAction.SEND_POOL_DEVICE_INFO;//发

        public SendPoolDeviceInfo(byte DstNode)
        {
            DNode = DstNode;
        }
        public SendPoolDeviceInfo(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // Convert.ToByte throws OverflowException if the received payload holds more than 255
            // bytes.
            payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);
        }

        public override QuarofenPacket pack()
        {
            QuarofenPacket packet = new QuarofenPacket();
            packet.frmctrl = QUAROFEN_MAG_TYPE;
            packet.DstNode = DNode;
            packet.SrcNode = SNode;
            packet.payloadlen = payloadlen;
            // Splits the 16-bit ID into a high byte in uAFN_MSB and a low byte in uAFN_LSB;
            // encodePacket writes the LSB first.
            packet.uAFN_MSB = (byte)((SEND_POOL_DEVICE_INFO >> 8) & 0xFF);
            packet.uAFN_LSB = (byte)(SEND_POOL_DEVICE_INFO & 0xFF);

            return packet;
        }

        public override void unpack(QuarofenPayload payload)
        {

        }

        public string toString()
        {
            return "QUAROFEN_MSG_IMU ";
        }
    }
}
