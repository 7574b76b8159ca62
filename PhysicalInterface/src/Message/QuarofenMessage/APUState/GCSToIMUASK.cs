/*
 * Command message between the GCS and IMU nodes, with function code IMU_GCS_DATA_ASK. Its payload
 * carries three version bytes, an enable flag, a type byte, a 64-bit GUID and a 32-bit timestamp.
 * The default constructor fills the header fields for an outgoing message. The packet constructor
 * copies header bytes from a received packet and then decodes its payload through unpack. pack
 * writes the fields in a fixed order and unpack reads them back in that same order, so the two
 * must always be changed together.
 */
using System;
using PhysicalInterface.Message.QuarofenMessage; //进行类的调用函数
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Message.QuarofenMessage.APUState
{
    public class GCSToIMUASK : QuarofenMessages
    {
        public static byte QUAROFEN_MAG_TYPE = (byte)QuarofenMessageUtil.QuarofenMessageType.cmd;

        public static byte DNode = (byte)QuarofenMessageUtil.QuarofenNode.GCS;

        public static byte SNode = (byte)QuarofenMessageUtil.QuarofenNode.IMU;

        public static ushort GCS_IMU_CMD_STATE = (ushort)QuarofenMessageUtil.QuarofenCmdAction.IMU_GCS_DATA_ASK;

        /// <summary>
        /// 17 bytes in total: 3 version bytes plus Enable (the 4), type (1), GUID (8) and TS (4),
        /// exactly what pack writes.
        /// </summary>
        public static byte QUAROFEN_MSG_LENGTH = 4 + 1 + 8 + 4;

        public byte[] Version = new byte[3];

        public byte Enable;

        public byte type;

        public ulong GUID;

        public uint TS;

        static ushort serialVersionUID = GCS_IMU_CMD_STATE;
        public GCSToIMUASK()
        {
            frmctrl = QUAROFEN_MAG_TYPE;
            DstNode = DNode;
            SrcNode = SNode;//硬件结构的发送节点
            payloadlen = QUAROFEN_MSG_LENGTH;//字节长度
            // Splits the 16-bit function code into two bytes: 0x2002 gives MSB 0x20 and LSB 0x02.
            uAFN_MSB = (byte)((byte)(GCS_IMU_CMD_STATE >> 8) & 0xff);
            uAFN_LSB = (byte)((byte)(GCS_IMU_CMD_STATE) & 0xff);
        }

        public GCSToIMUASK(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // The length comes from this class's constant rather than from the received packet's
            // payloadlen.
            payloadlen = QUAROFEN_MSG_LENGTH;
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            // Decoding overwrites the entries of the Version array created with the field.
            unpack(quarofenPacket.payload);
        }

        public override QuarofenPacket pack()
        {
            QuarofenPacket p = new QuarofenPacket();
            p.frmctrl = GCSToAPUASK.QUAROFEN_MAG_TYPE;
            p.DstNode = SNode;
            p.SrcNode = DNode;
            p.payloadlen = QUAROFEN_MSG_LENGTH;
            p.uAFN_MSB = (byte)((byte)(GCS_IMU_CMD_STATE >> 8) & 0xff);
            p.uAFN_LSB = (byte)((byte)(GCS_IMU_CMD_STATE) & 0xff);

            p.payload.putByte(Version[0]);
            p.payload.putByte(Version[1]);
            p.payload.putByte(Version[2]);
            p.payload.putByte(Enable);
            p.payload.putByte(type);
            p.payload.putUnsignedLong(GUID);
            p.payload.putUnsignedInt(TS);
            return p;
        }

        public override void unpack(QuarofenPayload payload)
        {
            // Rewinds the payload's read position so that decoding starts at the first byte, even
            // if the payload was read before.
            payload.resetIndex();
            Version[0] = payload.getByte();
            Version[1] = payload.getByte();
            Version[2] = payload.getByte();
            Enable = payload.getByte();
            type = payload.getByte();
            GUID = payload.getUnsignedLong();
            TS = payload.getUnsignedInt();
        }

        /// <summary>
        /// Returns fixed text, not the field values.
        /// </summary>
        public string toString()
        {
            return "QUAROFEN_MSG_IMUToGCS3";
        }
    }
}
