using PhysicalInterface.Message.QuarofenPak;
using System;


namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    /// <summary>
    /// Carries a raw byte block for a firmware-update transfer with command 0x5564. The bytes are
    /// passed through unchanged and are not interpreted.
    /// </summary>
    public class Ymodem5psc1:QuarofenMessages

    {
        public static byte QUAROFEN_MAG_TYPE = 0;
        /// <summary>
        /// This is an instance field so that each transfer can target a different node. It is set
        /// by the first constructor.
        /// </summary>
        public byte DNode = 1;
        public static byte SNode = 5;
        public static ushort SEND_YMODEM_5PCS_1 = (ushort)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_1;
        public byte[] Version = new byte[3];//控制系统版本号


        public byte[] payload;//报文体

        /// <summary>
        /// Copies the first payloadlen bytes. If the source array is shorter than payloadlen, this
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Ymodem5psc1(byte DstNode, byte payloadlen, byte[] payload)
        {
            this.DNode = DstNode;
            this.payloadlen = payloadlen;
            // The copy is taken so that later changes to the caller's array do not affect this
            // message.
            this.payload = new byte[this.payloadlen];
            for (int i = 0; i != this.payloadlen; i++)
            {
                this.payload[i] = payload[i];
            }
           
        }

        //构造方法
        public Ymodem5psc1(QuarofenPacket quarofenPacket)
        { 
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            // Convert.ToByte throws OverflowException if the received payload is longer than 255
            // bytes.
            payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);
        }

        public override QuarofenPacket pack()
        {
            // When the payload is empty, pack returns null instead of a packet, so callers must
            // check for null.
            if (payloadlen == 0)
            {
                return null;
            }
            QuarofenPacket quarofenPacket=new QuarofenPacket();

            quarofenPacket.frmctrl = QUAROFEN_MAG_TYPE;
            quarofenPacket.DstNode =DNode;
            quarofenPacket.SrcNode = SNode;
            // The header length equals the number of bytes written below, at most 255 because
            // payloadlen is a byte.
            quarofenPacket.payloadlen = payloadlen;
            quarofenPacket.uAFN_MSB = (byte)((SEND_YMODEM_5PCS_1 >> 8) & 0xff);
            quarofenPacket.uAFN_LSB = (byte)(SEND_YMODEM_5PCS_1 & 0xff);

            for (int i = 0; i != payloadlen; i++)
            {
                quarofenPacket.payload.putByte(payload[i]);
            }
            
            return quarofenPacket;

        }


        public override void unpack(QuarofenPayload payload)
        {
            payload.resetIndex();
            // The array is reallocated to payloadlen, so its size always tracks the header length.
            this.payload = new byte[payloadlen];
            for (int i = 0; i != payloadlen; i++)
            { 
                this.payload[i]=payload.getByte();
            }

        }

        public string toString()
        {

            return "QUAROFEN_MSG_IMU ";
        }
    }
}
