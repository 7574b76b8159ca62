/*
 * Builds and parses a fixed-layout message of twelve channel readings. The default constructor
 * fills the inherited header for sending. The packet constructor copies a received header and then
 * decodes the payload through unpack. pack writes every field, in sequence, into a new packet's
 * payload, and unpack rewinds the payload and reads the fields back in that same sequence.
 */
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Message.QuarofenMessage;
using System;

namespace PhysicalInterface.Message.QuarofenMessage.APUState
{
    /// <summary>
    /// Current readings for twelve power channels, function code 12293, fixed 41-byte payload.
    /// </summary>
    public class APUChannel : QuarofenMessages
    {
        /// <summary>
        /// Frame-control value that the default constructor and pack write to frmctrl.
        /// </summary>
        public static byte QUAROFEN_MAG_TYPE = 0;
        /// <summary>
        /// These node ids are public static and not readonly, so assigning them changes the header
        /// of every instance packed afterwards.
        /// </summary>
        public static byte DNode = 5;
        public static byte SNode = 1;
        /// <summary>
        /// pack and the default constructor split this function code into its high and low header
        /// bytes.
        /// </summary>
        public static ushort GCS_APU_DATA_CHANNEL = (ushort)QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_CHANNEL;
        /// <summary>
        /// 3 version + 1 enable + 1 type + 8 GUID + 4 TS + 12 shorts (24) = 41.
        /// </summary>
        public static byte QUAROFEN_MSG_LENGTH = 41;
        ////////////
        public byte[] Version = new byte[3];
        public byte Enable = 0;
        public byte type = 0;

        /// <summary>
        /// Eight bytes, at payload offsets 5 to 12, right after the three version bytes, Enable and
        /// type.
        /// </summary>
        public ulong GUID = 0;
        /// <summary>
        /// Four bytes at offsets 13 to 16.
        /// </summary>
        public uint TS = 0;
        /// <summary>
        /// The twelve readings take offsets 17 to 40, two bytes each, so CH1 starts at 17 and CH12
        /// ends at 40.
        /// </summary>
        public short CH1_Cur = 0;
        public short CH2_Cur = 0;
        public short CH3_Cur = 0;
        public short CH4_Cur = 0;
        public short CH5_Cur = 0;
        public short CH6_Cur = 0;
        public short CH7_Cur = 0;
        public short CH8_Cur = 0;
        public short CH9_Cur = 0;
        public short CH10_Cur = 0;
        public short CH11_Cur = 0;
        public short CH12_Cur = 0;

        private static ushort serialVersionUID = GCS_APU_DATA_CHANNEL;


        public APUChannel()
        {
            frmctrl = QUAROFEN_MAG_TYPE;
            DstNode = DNode;
            SrcNode = SNode;
            payloadlen = QUAROFEN_MSG_LENGTH;
            // For a code of 12293 (0x3005), this gives MSB 0x30 and LSB 0x05.
            uAFN_MSB = (byte)((GCS_APU_DATA_CHANNEL >> 8) & 0xff);
            uAFN_LSB = (byte)(GCS_APU_DATA_CHANNEL & 0xff);
        }
        /// <summary>
        /// Length is forced to 41; the payload is decoded from index 0.
        /// </summary>
        public APUChannel(QuarofenPacket quarofenPacket)
        {
            // Unlike pack, this keeps the header values as received instead of forcing DNode and
            // SNode.
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            payloadlen = QUAROFEN_MSG_LENGTH;
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            // Must run after payloadlen is set, because it fills the fields from that payload.
            unpack(quarofenPacket.payload);

        }

        /// <summary>
        /// Wire order must match unpack; unlike GCSToIMU, destination is DNode (5) and source is
        /// SNode (1).
        /// </summary>
        public override QuarofenPacket pack()
        {
            // A field added here needs the same position in unpack and a matching increase of
            // QUAROFEN_MSG_LENGTH. That length is a byte, so the payload cannot exceed 255.
            QuarofenPacket packet = new QuarofenPacket
            {
                frmctrl = QUAROFEN_MAG_TYPE,
                DstNode = DNode,
                SrcNode = SNode,
                payloadlen = QUAROFEN_MSG_LENGTH,
                uAFN_MSB = (byte)((GCS_APU_DATA_CHANNEL >> 8) & 0xff),
                uAFN_LSB = (byte)(GCS_APU_DATA_CHANNEL & 0xff)
            };
            // The version bytes take offsets 0 to 2, Enable takes 3 and type takes 4.
            packet.payload.putByte(Version[0]);
            packet.payload.putByte(Version[1]);
            packet.payload.putByte(Version[2]);
            packet.payload.putByte(Enable);
            packet.payload.putByte(type);
            packet.payload.putUnsignedLong(GUID);
            packet.payload.putUnsignedInt(TS);
            packet.payload.putShort(CH1_Cur);
            packet.payload.putShort(CH2_Cur);
            packet.payload.putShort(CH3_Cur);
            packet.payload.putShort(CH4_Cur);
            packet.payload.putShort(CH5_Cur);
            packet.payload.putShort(CH6_Cur);
            packet.payload.putShort(CH7_Cur);
            packet.payload.putShort(CH8_Cur);
            packet.payload.putShort(CH9_Cur);
            packet.payload.putShort(CH10_Cur);
            packet.payload.putShort(CH11_Cur);
            packet.payload.putShort(CH12_Cur);

            return packet;

        }
        public override void unpack(QuarofenPayload payload)
        {
            // Rewinding first makes decoding start at offset 0 even if the payload was already
            // read.
            payload.resetIndex();
            Version[0] = payload.getByte();
            Version[1] = payload.getByte();
            Version[2] = payload.getByte();
            Enable = payload.getByte();
            type = payload.getByte();
            GUID = payload.getUnsignedLong();
            TS = payload.getUnsignedInt();
            CH1_Cur = payload.getShort();
            CH2_Cur = payload.getShort();
            CH3_Cur = payload.getShort();
            CH4_Cur = payload.getShort();
            CH5_Cur = payload.getShort();
            CH6_Cur = payload.getShort();
            CH7_Cur = payload.getShort();
            CH8_Cur = payload.getShort();
            CH9_Cur = payload.getShort();
            CH10_Cur = payload.getShort();
            CH11_Cur = payload.getShort();
            CH12_Cur = payload.getShort();

        }
        /// <summary>
        /// Lower-case toString does not override Object.ToString, so string conversion of this
        /// object does not use it.
        /// </summary>
        public string toString()
        {
            return "QUAROFEN_MSG_APUCHANNEL";
        }
    }
}
