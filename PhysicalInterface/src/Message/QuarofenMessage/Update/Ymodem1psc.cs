/*
 * Carries one raw block of payload bytes in either direction. The first constructor copies
 * payloadlen bytes from the caller's array, and pack turns them into a packet with this message
 * ID. The decoding constructor copies a received header, then reads payloadlen bytes back out of
 * the packet payload.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    public class Ymodem1psc : QuarofenMessages
    {
        public static byte QUAROFEN_MAG_TYPE = 0x0;// 发                               
        public byte DNode = 0x1;//pvt:0x1, vfd:0x2, key:0x3
        public static byte SNode = 0x5;        // 5: FROM GCS;            
        public byte[] Version = new byte[3];
        /// <summary>
        /// 0x5562, found under both frmctrl 0 and 1 in
        /// QuarofenPacket.unpack.
        /// </summary>
        public static ushort SEND_RESP_YMODEM_1PCS = (ushort)QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS;//发
        public byte[] payload;

        /// <summary>
        /// Copies exactly payloadlen bytes; extra source bytes are ignored, and a shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Ymodem1psc(byte DstNode, byte payloadlen, byte[] payload)
        {
            this.DNode = DstNode;
            this.payloadlen = payloadlen;
            this.payload = new byte[this.payloadlen];
            for (int i = 0; i != this.payloadlen; i++)
            {
                this.payload[i] = payload[i];
            }
        }

        public Ymodem1psc(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // The length comes from the bytes actually received, not from the header's length
            // byte, so unpack reads exactly what is there.
            payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);
        }

        public override QuarofenPacket pack()
        {

            // A zero length yields no packet, so callers of pack must handle null.
            if (this.payloadlen == 0)
            {
                return null;
            }
            QuarofenPacket packet = new QuarofenPacket();
            packet.frmctrl = QUAROFEN_MAG_TYPE;
            packet.DstNode = DNode;
            packet.SrcNode = SNode;
            packet.payloadlen = payloadlen;
            packet.uAFN_MSB = (byte)((SEND_RESP_YMODEM_1PCS >> 8) & 0xFF);
            packet.uAFN_LSB = (byte)(SEND_RESP_YMODEM_1PCS & 0xFF);
            // Appends the bytes in order; for example, payloadlen 3 with {0x10, 0x20, 0x30} puts
            // those three bytes into packet.payload.
            for (int i = 0; i != this.payloadlen; i++)
            {
                packet.payload.putByte(this.payload[i]);
            }
            return packet;
        }

        public override void unpack(QuarofenPayload payload)
        {
            // Rewinds the read index first, since generateCRC and earlier reads advance it;
            // payloadlen must already be set, as the decoding constructor does.
            payload.resetIndex();
            this.payload = new byte[this.payloadlen];
            for (int i = 0; i != this.payloadlen; i++)
            {
                this.payload[i] = payload.getByte();
            }
        }

        public string toString()
        {
            return "QUAROFEN_MSG_IMU ";
        }
    }
}
