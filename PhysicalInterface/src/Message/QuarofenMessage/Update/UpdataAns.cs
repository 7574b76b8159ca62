/*
 * Holds the upgrade answer message. QuarofenPacket.unpack builds it from a received frame in its
 * second table with msgID 0x8408. The constructor copies the header, takes payloadlen from the
 * bytes actually received and then calls unpack, which reads nothing. pack goes the other way and
 * yields a header-only frame for encodePacket.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    public class UpdataAns : QuarofenMessages
    {
        public static byte QUAROFEN_MAG_TYPE = 0x1;
        public byte DNode = 0x5;
        public static byte SNode = 0x93;

        /// <summary>
        /// 0x8408, matched in QuarofenPacket.unpack as unchecked((short)AFN_UPGRADE_ANS).
        /// </summary>
        public static ushort AFN_UPGRADE_ANS = (ushort)QuarofenMessageUtil.QuarofenDataAction.AFN_UPGRADE_ANS;

        public UpdataAns(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // Convert.ToByte throws OverflowException if more than 255 payload bytes were
            // received.
            payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);
        }

        /// <summary>
        /// Takes the frame type from UpdataAsk, not from this class, and carries no payload.
        /// </summary>
        public override QuarofenPacket pack()
        {
            return new QuarofenPacket {
                frmctrl = UpdataAsk.QUAROFEN_MAG_TYPE,
                DstNode = DNode,
                SrcNode = SNode,
                payloadlen = 0,
                uAFN_MSB = (byte)((AFN_UPGRADE_ANS >> 8) & 0xFF),
                uAFN_LSB = (byte)(AFN_UPGRADE_ANS & 0xFF)
            };
        }

        public override void unpack(QuarofenPayload payload)
        {
            // Only rewinds the read index. No fields are read, so any payload bytes are ignored.
            payload.resetIndex();
        }

        public string toString()
        {
            return "QUAROFEN_MSG_IMU ";
        }
    }
}
