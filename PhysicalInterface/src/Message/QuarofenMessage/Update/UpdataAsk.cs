using PhysicalInterface.Message.QuarofenPak;
using System;


namespace PhysicalInterface.Message.QuarofenMessage.Update
{
    /// <summary>
    /// Update request for command 0x8407. It has an empty payload and is sent to node 147 by
    /// default.
    /// </summary>
    public class UpdataAsk : QuarofenMessages
    {
        public static byte QUAROFEN_MAG_TYPE = 1;
        /// <summary>
        /// This is an instance field, so the target node can be changed before pack is called.
        /// </summary>
        public byte DNode = 147;//目标节点
        public static byte SNode = 5;
        public static ushort AFN_UPGRADE_ASK = (ushort)QuarofenMessageUtil.QuarofenDataAction.AFN_UPGRADE_ASK;

        public UpdataAsk()
        { 
        }

        public override QuarofenPacket pack()
        {

            QuarofenPacket quarofenPacket = new QuarofenPacket();

            quarofenPacket.frmctrl = QUAROFEN_MAG_TYPE;
            quarofenPacket.DstNode = DNode;
            quarofenPacket.SrcNode = SNode;
            // The request has no body, so the length is zero and nothing is written to the
            // payload.
            quarofenPacket.payloadlen = 0;
            quarofenPacket.uAFN_MSB = (byte)((AFN_UPGRADE_ASK >> 8) & 0xff);
            quarofenPacket.uAFN_LSB = (byte)(AFN_UPGRADE_ASK & 0xff);
          
            return quarofenPacket;

        }


        public override void unpack(QuarofenPayload payload)
        {
            // The payload is not read, because the request carries no fields.
            payload.resetIndex();

        }

        //构造方法
        public UpdataAsk(QuarofenPacket quarofenPacket)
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

        public string toString()
        {

            return "QUAROFEN_MSG_IMU ";
        }
    }
}
