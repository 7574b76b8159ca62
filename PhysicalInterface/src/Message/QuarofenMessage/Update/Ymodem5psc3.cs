/*
 * Wraps a raw update block as a message. The byte constructor copies a caller's array for sending,
 * and pack turns it into a packet addressed to DNode from SNode. The packet constructor and unpack
 * copy a received payload back into a new array. payloadlen sets how many bytes are copied,
 * written and read.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Message.QuarofenMessage;

namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    /// <summary>
    /// Update data block with function code 21862, carrying an opaque payload of up to 255 bytes.
    /// </summary>
    public class Ymodem5psc3 : QuarofenMessages
    {
        /// <summary>
        /// pack reads this field, not the inherited DstNode. Repacking a received message therefore
        /// sends it to 1 from 5, whatever nodes it arrived with.
        /// </summary>
        public byte DNode = 1;
        public byte[] Version = new byte[3];
        public static byte QUAROFEN_MAG_TYPE = 0;
        public static byte SNode = 5;
        /// <summary>
        /// For 21862 (0x5566), this splits into header bytes 0x55 and 0x66.
        /// </summary>
        public static ushort SEND_YMODEM_5PCS_3 = (ushort)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_3;
        public byte[] payload;

        ////////////
        public Ymodem5psc3(byte DstNode, byte payloadlen, byte[] payload)
        {
            DNode = DstNode;
            // Only the first payloadlen bytes are copied. A source array shorter than payloadlen
            // throws IndexOutOfRangeException, and a longer one is cut off.
            this.payloadlen = payloadlen;
            this.payload = new byte[this.payloadlen];
            for (int i = 0; i != this.payloadlen; i++)
            {
                this.payload[i] = payload[i];
            }
        }
        public Ymodem5psc3(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // The length is taken from the packet's write position, and a payload over 255 bytes
            // makes Convert.ToByte throw.
            payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);
        }

        /// <summary>
        /// Returns null for an empty payload, so callers must check before sending.
        /// </summary>
        public override QuarofenPacket pack()
        {
            if (payloadlen == 0)
                return null;
            // The header comes from the static fields and DNode, so inherited header values set
            // elsewhere are ignored here.
            QuarofenPacket packet = new QuarofenPacket
            {
                frmctrl = QUAROFEN_MAG_TYPE,
                DstNode = DNode,
                SrcNode = SNode,
                payloadlen = payloadlen,
                uAFN_MSB = (byte)((SEND_YMODEM_5PCS_3 >> 8) & 0xff),
                uAFN_LSB = (byte)(SEND_YMODEM_5PCS_3 & 0xff),
            };

            for (int i = 0; i != payloadlen; i++)
            {
                packet.payload.putByte(payload[i]);
            }
            return packet;

        }

        public override void unpack(QuarofenPayload payload)
        {
            payload.resetIndex();
            // The field is reached through this.payload because the parameter shares its name.
            this.payload = new byte[payloadlen];
            for (int i = 0; i != payloadlen; i++)
            {
                this.payload[i] = payload.getByte();
            }
        }
        /// <summary>
        /// Lower-case toString is an ordinary method and does not override Object.ToString.
        /// </summary>
        public string toString()
        {
            return "QUAROFEN_MSG_IMU ";
        }

    }
}
