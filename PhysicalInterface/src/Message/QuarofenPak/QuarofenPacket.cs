/*
 * Models one frame on the wire and its conversions. encodePacket lays out a two-byte head, six
 * header bytes, the payload, a two-byte CRC16 and a two-byte tail. unpack goes the other way: it
 * picks a message class from the frame control and from the 16-bit ID rebuilt out of uAFN_MSB and
 * uAFN_LSB. The CRC covers the six header bytes and the payload in the order they are written,
 * without the head or tail.
 */
using System;
using PhysicalInterface.Message;
using PhysicalInterface.Message.QuarofenMessage;
using PhysicalInterface.Message.QuarofenMessage.Update;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using PhysicalInterface.Message.QuarofenMessage.IMUState;

namespace PhysicalInterface.Message.QuarofenPak
{
    public class QuarofenPacket : Packet
    {
        // Fields: Part of Interface;
        public static byte Quarofen_Head_MSB = 0xFE;
        public static byte Quarofen_Head_LSB = 0xEF;
        public static byte Quarofen_Tail_MSB = 0xEF;
        public static byte Quarofen_Tail_LSB = 0xFE;

        // Fields: no Part of Interface;
        public byte frmctrl { get; set; }
        /// <summary>
        /// Header fields are public and not checked; payloadlen must equal the payload's byte count
        /// for encodePacket and payloadIsFilled to agree.
        /// </summary>
        public byte DstNode { get; set; }
        public byte SrcNode { get; set; }
        public byte payloadlen { get; set; }
        public byte uAFN_MSB { get; set; }
        public byte uAFN_LSB { get; set; }
        /// <summary>
        /// Created in the constructor, so it is never null on a new packet.
        /// </summary>
        public QuarofenPayload payload;
        /// <summary>
        /// Null until generateCRC first runs.
        /// </summary>
        public CRC16Generater crc;

        public QuarofenPacket()
        {
            payload = new QuarofenPayload();
        }

        public override bool payloadIsFilled()
        {
            // The payload counts as filled once it reaches MAX_PAYLOAD_SIZE - 1 bytes, whatever
            // payloadlen says.
            if (payload.size() >= QuarofenPayload.MAX_PAYLOAD_SIZE - 1)
            {
                return true;
            }
            if (payload.size() == payloadlen)
            {
                return true;
            }
            return false;
        }

        public override void generateCRC()
        {
            // The first call creates the generator; later calls call start_checksum on the
            // existing one before feeding bytes.
            if (crc == null)
            {
                crc = new CRC16Generater();
            }
            else
            {
                crc.start_checksum();
            }

            crc.Calc_CRC16(frmctrl & 0xFF);
            crc.Calc_CRC16(DstNode & 0xFF);
            crc.Calc_CRC16(SrcNode & 0xFF);
            crc.Calc_CRC16(payloadlen & 0xFF);
            // The LSB is fed before the MSB, matching the byte order in encodePacket; changing
            // only one side breaks the checksum.
            crc.Calc_CRC16(uAFN_LSB & 0xFF);
            crc.Calc_CRC16(uAFN_MSB & 0xFF);

            // Rewinds so every payload byte is fed, and leaves the read index at the end
            // afterwards.
            payload.resetIndex();
            for (int i = 0; i < payload.size(); i++)
            {
                crc.Calc_CRC16(payload.getByte() & 0xFF);
            }
        }

        public override byte[] encodePacket()
        {

            // 8 bytes of head and header, plus payloadlen, plus 2 CRC and 2 tail bytes; for
            // example, payloadlen 5 gives 17. If payload.size() exceeds payloadlen, the copy below
            // runs past the array.
            byte[] buffer = new byte[8 + payloadlen + 4];
            int Index = 0;
            buffer[Index++] = Quarofen_Head_MSB;
            buffer[Index++] = Quarofen_Head_LSB;

            buffer[Index++] = frmctrl;
            buffer[Index++] = DstNode;
            buffer[Index++] = SrcNode;
            buffer[Index++] = payloadlen;

            buffer[Index++] = uAFN_LSB;
            buffer[Index++] = uAFN_MSB;

            for (int i = 0; i < payload.size(); i++)
            {
                buffer[Index++] = payload.getData()[i];
            }
            // The CRC is computed after the payload copy, and generateCRC also moves the payload
            // read index.
            generateCRC();
            buffer[Index++] = (byte)crc.getLSB();
            buffer[Index++] = (byte)crc.getMSB();
            buffer[Index++] = Quarofen_Tail_MSB;
            buffer[Index++] = Quarofen_Tail_LSB;

            return buffer;
        }

        public override Messages unpack()
        {
            // For example, uAFN_MSB 0x55 and uAFN_LSB 0x62 give 0x5562. An ID at or above 0x8000
            // becomes a negative short here, and the unchecked cast below lets a constant in that
            // range match it.
            short msgID = (short)((uAFN_MSB << 8 & 0xFF00) + (uAFN_LSB & 0xFF));
            switch (frmctrl)
            {
                case (byte)QuarofenMessageUtil.QuarofenMessageType.data:
                    switch (msgID)
                    {
                        case (short)QuarofenMessageUtil.QuarofenDataAction.IMU_GCS_DATA_STATE:
                            return new GCSToIMU(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE1:
                            return new GCSToAPU1(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE2:
                            return new GCSToAPU2(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_CHANNEL:
                            return new APUChannel(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS:
                            return new Ymodem1psc(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_0:
                            return new Ymodem5psc0(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_1:
                            return new Ymodem5psc1(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_2:
                            return new Ymodem5psc2(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_3:
                            return new Ymodem5psc3(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_4:
                            return new Ymodem5psc4(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.RESP_POOL_DEVICE_INFO:
                            return new RespPoolDeviceInfo(this);
                        // Unknown IDs, like unknown frame types below, yield null rather than an
                        // exception, so callers must check the result.
                        default:
                            return null;
                    }
                case (byte)QuarofenMessageUtil.QuarofenMessageType.cmd:
                    switch (msgID)
                    {
                        case unchecked((short)QuarofenMessageUtil.QuarofenDataAction.AFN_UPGRADE_ANS):
                            return new UpdataAns(this);
                        case (short)QuarofenMessageUtil.QuarofenCmdAction.SEND_POOL_DEVICE_INFO:
                            return new SendPoolDeviceInfo(this);
                        case (short)QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS:
                            return new Ymodem1psc(this);
                        default:
                            return null;
                    }
                default:
                    return null;

            }
        }
    }
}
