/*
 * Byte-at-a-time state machine that rebuilds Quarofen frames from a stream. A frame has two header
 * bytes, frame control, destination, source, payload length, a two-byte function code, the
 * payload, two CRC bytes and two tail bytes. Each call consumes one byte and moves to the next
 * state. A new packet object is created once both header bytes match and is then filled field by
 * field. The CRC is computed when the first CRC byte arrives and checked one byte at a time, and
 * stats counts CRC errors and finished packets. State and packet persist between calls, so a
 * single instance must be fed bytes in stream order.
 */
namespace PhysicalInterface.Message.QuarofenPak
{
    class QuarofenParser
    {
        /// <summary>
        /// Transitions are named explicitly, not taken from this declaration order: the parser
        /// visits UAFN_LSB before UAFN_MSB.
        /// </summary>
        enum Quarofen_states
        {
            QUAROFEN_PARSE_STATE_UNINIT = 0,
            QUAROFEN_PARSE_STATE_HEADER_MSB,
            QUAROFEN_PARSE_STATE_HEADER_LSB,
            QUAROFEN_PARSE_STATE_FRMCTRL,          //帧控制
            QUAROFEN_PARSE_STATE_DESTNODE,         //目标地址
            QUAROFEN_PARSE_STATE_SRCNODE,          //源地址
            QUAROFEN_PARSE_STATE_PAYLOADLEN,       //数据域长度
            QUAROFEN_PARSE_STATE_UAFN_MSB,         //功能码
            QUAROFEN_PARSE_STATE_UAFN_LSB,         //功能码
            QUAROFEN_PARSE_STATE_BOADY,            //数据体
            QUAROFEN_PARSE_STATE_CRC_MSB,          //crc校验
            QUAROFEN_PARSE_STATE_CRC_LSB,          //crc校验
            QUAROFEN_PARSE_STATE_END_MSB,          //结束
            QUAROFEN_PARSE_STATE_END_LSB,          //结束
        };
        
        //进行数据包格式和有效性的判断
        private Quarofen_states state;
        /// <summary>
        /// Cleared at the start of every call, so it is true only for the byte that completes a
        /// frame.
        /// </summary>
        private bool msg_received;    //该数据帧是否收到
        /// <summary>
        /// Null until the first full header pair; every state after HEADER_LSB uses it.
        /// </summary>
        private QuarofenPacket packet;

        public QuarofenStatus stats = new QuarofenStatus();

        /// <summary>
        /// Give it one byte at a time. It returns the finished packet only on the byte that
        /// completes a valid tail, and null for every other byte. The same QuarofenPacket instance
        /// stays in use until the next header starts a new one.
        /// </summary>
        public QuarofenPacket parse_char(byte c)    //进行数据帧的判断（byte）收到后，进行解析并返回有效包
        {
            msg_received = false;
            switch (state)
            {
                // A new parser starts in UNINIT (value 0), which behaves the same as waiting for
                // the header MSB.
                case Quarofen_states.QUAROFEN_PARSE_STATE_UNINIT:
                case Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_MSB:
                    if (c == QuarofenPacket.Quarofen_Head_MSB)
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_LSB;
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_LSB:
                    // A wrong second header byte returns to HEADER_MSB, unless it is itself the
                    // header MSB, which may start the real frame.
                    if (c == QuarofenPacket.Quarofen_Head_LSB)
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_FRMCTRL;
                        // A fresh packet for each frame, so no field or payload byte from the
                        // previous frame carries over.
                        packet = new QuarofenPacket();
                    }
                    else if (c != QuarofenPacket.Quarofen_Head_MSB)
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_MSB;
                    }
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_FRMCTRL:
                    // Frame control, nodes and length are stored without any range check; any byte
                    // value is accepted.
                    packet.frmctrl = c;
                    state = Quarofen_states.QUAROFEN_PARSE_STATE_DESTNODE;
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_DESTNODE:
                    packet.DstNode = c;
                    state = Quarofen_states.QUAROFEN_PARSE_STATE_SRCNODE;
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_SRCNODE:
                    packet.SrcNode = c;
                    state = Quarofen_states.QUAROFEN_PARSE_STATE_PAYLOADLEN;
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_PAYLOADLEN:
                    packet.payloadlen = c;
                    // The function code arrives LSB first: bytes 0x02 then 0x20 give code 0x2002.
                    state = Quarofen_states.QUAROFEN_PARSE_STATE_UAFN_LSB;
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_UAFN_LSB:
                    packet.uAFN_LSB = c;
                    state = Quarofen_states.QUAROFEN_PARSE_STATE_UAFN_MSB;
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_UAFN_MSB:
                    packet.uAFN_MSB = c;
                    // A zero-length payload skips BOADY and goes straight to the CRC.
                    if (packet.payloadlen == 0)
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_CRC_LSB;
                    }
                    else
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_BOADY;
                    }
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_BOADY:
                    // Each payload byte is appended, and the state moves on only when
                    // payloadIsFilled returns true.
                    packet.payload.add(c);
                    if (packet.payloadIsFilled())
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_CRC_LSB;
                    }
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_CRC_LSB:
                    #region
                    // The CRC is computed here, after every field and payload byte has been
                    // stored; the CRC on the wire is sent LSB first.
                    packet.generateCRC();    //进行校验计算和赋值
                    if (c != packet.crc.getLSB())
                    {
                        msg_received = false;
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_MSB; //重新判断复位状态 QUAROFEN_PARSE_STATE_HEADER_MSB
                        // A mismatching byte that equals the header MSB is treated as the start of
                        // the next frame instead of being dropped.
                        if (c == QuarofenPacket.Quarofen_Head_MSB)
                        {
                            state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_LSB;
                            packet.crc.start_checksum();
                        }
                        // Either way, the mismatch counts as one CRC error.
                        stats.crcError();
                    }
                    else
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_CRC_MSB;
                    }
                    break;
                #endregion

                case Quarofen_states.QUAROFEN_PARSE_STATE_CRC_MSB:
                    #region
                    // Compares against the CRC computed at the LSB step; it is not recomputed
                    // here.
                    if (c != packet.crc.getMSB())
                    {
                        msg_received = false;
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_MSB; //重新判断复位状态 QUAROFEN_PARSE_STATE_HEADER_MSB
                        if (c == QuarofenPacket.Quarofen_Head_MSB)
                        {
                            state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_LSB;
                            packet.crc.start_checksum();
                        }
                        stats.crcError();
                    }
                    else
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_END_MSB;
                    }
                    break;
                #endregion

                case Quarofen_states.QUAROFEN_PARSE_STATE_END_MSB:
                    if (c == QuarofenPacket.Quarofen_Tail_MSB)
                    {
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_END_LSB;
                    }
                    else
                    {
                        // Unlike the CRC branches, a wrong tail byte here is neither counted nor
                        // checked as a new header start.
                        state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_MSB;
                    }
                    break;

                case Quarofen_states.QUAROFEN_PARSE_STATE_END_LSB:
                    if (c == QuarofenPacket.Quarofen_Tail_LSB)
                    {
                        msg_received = true;
                        stats.newPacket(packet);
                    }
                    // Whether or not the tail matched, the next byte is searched for a header; a
                    // wrong tail LSB discards the frame without counting it.
                    state = Quarofen_states.QUAROFEN_PARSE_STATE_HEADER_MSB;
                    break;
            }
            if (msg_received)
            {
                return packet;
            }
            return null;
        }
    }
}
