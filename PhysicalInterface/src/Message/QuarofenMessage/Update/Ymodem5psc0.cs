/*
 * Converts a raw byte payload to and from a QuarofenPacket. One constructor copies caller-supplied
 * bytes and the other reads header fields and payload from a received packet. pack writes frame
 * type 0x00, source node 5, the stored destination and the action code split into two bytes, then
 * the payload bytes. unpack refills the payload array using the payloadlen already set.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    public class Ymodem5psc0:QuarofenMessages
    {
        /// <summary>
        /// 飞控消息--类型
        /// </summary>
        public static byte QUAROFEN_MAG_TYPE = 0x00;

        /// <summary>
        /// IMU惯性平台
        /// </summary>
        public byte DNode = 0x01;

        /// <summary>
        /// A5PSC0板卡传感器报文
        /// </summary>
        public static byte SNode = 0x5;

        /// <summary>
        /// B6D--IMU--uAFN报文类型 IMU->GCS--下传运行状态数据
        /// </summary>
        public static ushort SEND_YMODEM_5PCS_0 = (ushort)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_0;


        public byte[] Version = new Byte[3];//帧版本，3字节版本号，例如固件版本V2.00.0084，则Version[0]=0x00，
        //Version[1]=0x00,Version[2]=0x84
        public byte[] payload;

        /// <summary>
        /// Copies only the first payloadlen bytes, so payload must hold at least that many or
        /// indexing throws.
        /// </summary>
        public Ymodem5psc0(byte DstNode, byte payloadlen, byte[] payload)
        {
            this.DNode = DstNode;
            this.payloadlen = payloadlen;
            this.payload = new Byte[this.payloadlen];
            for (int i = 0; i != this.payloadlen; i++)
            {
                this.payload[i] = payload[i];
            }
        }

        public Ymodem5psc0(QuarofenPacket quarofenPacket)
        {
            
            this.frmctrl = quarofenPacket.frmctrl;
            this.DstNode = quarofenPacket.DstNode;
            this.SrcNode = quarofenPacket.SrcNode;
            // Convert.ToByte throws OverflowException when the packet payload is longer than 255
            // bytes.
            this.payloadlen = Convert.ToByte(quarofenPacket.payload.size());
            this.uAFN_MSB = quarofenPacket.uAFN_MSB;
            this.uAFN_LSB = quarofenPacket.uAFN_LSB;
            // Runs last because unpack sizes its array from the payloadlen set above.
            this.unpack(quarofenPacket.payload);
        }

        public String toString()
        {
            return "QUAROFEN_MSG_IMU ";
        }

        


       public override QuarofenPacket pack()
       {
           // An empty payload produces no packet, so callers must handle null.
           if (payloadlen == 0)
           {
               return null;
           }
           PhysicalInterface.Message.QuarofenPak.QuarofenPacket quarofenPacket = new PhysicalInterface.Message.QuarofenPak.QuarofenPacket();
           quarofenPacket.frmctrl = QUAROFEN_MAG_TYPE;
           quarofenPacket.DstNode = this.DNode;
           quarofenPacket.SrcNode = SNode;
           quarofenPacket.payloadlen = this.payloadlen;
           // The action code is split big-endian, so a value of 0x1234 gives MSB 0x12 and LSB
           // 0x34.
           quarofenPacket.uAFN_MSB = (byte)((SEND_YMODEM_5PCS_0 >> 8) & 0x00FF);
           quarofenPacket.uAFN_LSB = (byte)((SEND_YMODEM_5PCS_0) & 0x00FF);
           for (int i = 0; i != this.payloadlen; i++)
           {
               quarofenPacket.payload.putByte(this.payload[i]);
           }
           return quarofenPacket;
       }

       public override void unpack(PhysicalInterface.Message.QuarofenPak.QuarofenPayload payload)
       {
           // Rewinds the read position so earlier reads of this payload do not shift the copied
           // bytes.
           payload.resetIndex();
           this.payload = new Byte[this.payloadlen];
           for (int i = 0; i != this.payloadlen; i++)
           {
               this.payload [i] = payload.getByte();
           }


       }
    }
}
