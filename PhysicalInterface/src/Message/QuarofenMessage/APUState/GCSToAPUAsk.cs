using PhysicalInterface.Message.QuarofenPak;
using System;

namespace PhysicalInterface.Message.QuarofenMessage.APUState
{
    /// <summary>
    /// Request message for command 0x3001. It uses only the 17-byte common header part: Version,
    /// Enable, type, GUID and TS.
    /// </summary>
    public class GCSToAPUASK : QuarofenMessages
    {
        /// <summary>
        /// The frame control value is 1 here, while the full configuration message uses 0.
        /// </summary>
        public static byte QUAROFEN_MAG_TYPE = 1;

        public static byte DNode = 5;

        public static byte SNode = 1;

        public static ushort GCS_APU_CMD_STATE = (ushort)QuarofenMessageUtil.QuarofenCmdAction.APU_GCS_DATA_ASK;

        /// <summary>
        /// 3 + 1 + 1 + 8 + 4 = 17 bytes. This must match what pack writes.
        /// </summary>
        public static byte QUAROFEN_MSG_LENGTH = 17;

        private static ushort serialVersionUID = GCS_APU_CMD_STATE;

        public byte[] Version = new byte[3];

        public byte Enable;
        public byte type;
        public ulong GUID;
        public uint TS;


        public GCSToAPUASK()
        {

            frmctrl = GCSToAPUASK.QUAROFEN_MAG_TYPE;
            DstNode = GCSToAPUASK.DNode;
            SrcNode = GCSToAPUASK.SNode;
            payloadlen = GCSToAPUASK.QUAROFEN_MSG_LENGTH;
            // For 0x3001 the split gives MSB 0x30 and LSB 0x01.
            uAFN_MSB = (byte)((GCSToAPUASK.GCS_APU_CMD_STATE >> 8) & 0xff);
            uAFN_LSB = (byte)(GCSToAPUASK.GCS_APU_CMD_STATE & 0xff);
        }

        //construct for QuarofenPacket
        public GCSToAPUASK(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // The length is fixed and is not read from the received packet.
            payloadlen = GCSToAPUASK.QUAROFEN_MSG_LENGTH;
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);
        }

        public override QuarofenPacket pack()
        {
            QuarofenPacket quarofenPacket = new QuarofenPacket();

            quarofenPacket.frmctrl = QUAROFEN_MAG_TYPE;
            // As in GCSToAPU2, the header node numbers come from the SNode and DNode statics.
            quarofenPacket.DstNode = SNode;
            quarofenPacket.SrcNode = DNode;
            quarofenPacket.payloadlen = GCSToAPUASK.QUAROFEN_MSG_LENGTH;
            quarofenPacket.uAFN_MSB = (byte)((GCS_APU_CMD_STATE >> 8) & 0xff);
            quarofenPacket.uAFN_LSB = (byte)(GCS_APU_CMD_STATE & 0xff);

            // The field order must match unpack and the first 17 bytes of GCSToAPU2.
            quarofenPacket.payload.putByte(Version[0]);
            quarofenPacket.payload.putByte(Version[1]);
            quarofenPacket.payload.putByte(Version[2]);
            quarofenPacket.payload.putByte(Enable);
            quarofenPacket.payload.putByte(type);
            quarofenPacket.payload.putUnsignedLong(GUID);
            quarofenPacket.payload.putUnsignedInt(TS);

            return quarofenPacket;
        }


        public override void unpack(QuarofenPayload payload)
        {
            // The index is reset so that unpacking twice reads the same bytes.
            payload.resetIndex();

            Version[0] = payload.getByte();
            Version[1] = payload.getByte();
            Version[2] = payload.getByte();
            Enable = payload.getByte();
            type = payload.getByte();
            GUID = payload.getUnsignedLong();
            TS = payload.getUnsignedInt();
        }

        public string toString()
        {

            return "QUAROFEN_MSG_APUToGCS3";
        }
    }
}
