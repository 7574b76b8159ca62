/*
 * Keeps a response payload as raw bytes. The packet constructor copies the header, takes
 * payloadlen from the payload's written size, and copies that many bytes through unpack. pack
 * returns a packet with the header only, sent from node 5 to DNode, and adds none of the stored
 * bytes.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Message.QuarofenMessage;

namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    public class RespPoolDeviceInfo : QuarofenMessages
    {
        public byte DNode = 1;
        public byte[] Version = new byte[3];
        public static byte QUAROFEN_MAG_TYPE = 0;
        public static byte SNode = 5;
        public static ushort RESP_POOL_DEVICE_INFO = (ushort)QuarofenMessageUtil.QuarofenDataAction.RESP_POOL_DEVICE_INFO;
        public byte[] payload;
        public RespPoolDeviceInfo()
        {

        }
        public RespPoolDeviceInfo(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // Convert.ToByte throws OverflowException when more than 255 bytes were written to the
            // payload.
            payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);

        }
        public override QuarofenPacket pack()
        {
            return new QuarofenPacket
            {
                frmctrl = QUAROFEN_MAG_TYPE,
                DstNode = DNode,
                SrcNode = SNode,
                payloadlen = payloadlen,
                uAFN_MSB = (byte)((RESP_POOL_DEVICE_INFO >> 8) & 0xff),
                uAFN_LSB = (byte)(RESP_POOL_DEVICE_INFO & 0xff),
            };
        }

        public override void unpack(QuarofenPayload payload)
        {
            payload.resetIndex();
            // The copy length comes from payloadlen, so it must be set first; after the
            // parameterless constructor it is 0 and the array is empty.
            this.payload = new byte[payloadlen];
            for (int i = 0; i != payloadlen; i++)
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
