using PhysicalInterface.Message.QuarofenPak;
using System;

namespace PhysicalInterface.Message.QuarofenMessage.APUState
{
    /// <summary>
    /// Configuration message sent to node 5 with command 0x3004. The fields, in declaration order,
    /// make up a fixed 198-byte payload.
    /// </summary>
    public class GCSToAPU2 : QuarofenMessages
    {
        public static byte QUAROFEN_MAG_TYPE = 0;

        public static byte DNode = 5;

        public static byte SNode = 1;

        public static ushort GCS_APU_CMD_STATE = (ushort)QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE2;

        /// <summary>
        /// The sum of the field sizes that pack writes: 146 bytes of fields plus the 52-byte
        /// reserve gives 198. Adding, removing or resizing a field without changing this value
        /// breaks the length check at the receiver.
        /// </summary>
        public static byte QUAROFEN_MSG_LENGTH = 198;

        private static ushort serialVersionUID = GCS_APU_CMD_STATE;

        /// <summary>
        /// Always three bytes. pack and unpack index elements 0 to 2 directly, so a shorter array
        /// throws.
        /// </summary>
        public byte[] Version = new byte[3];

        public byte Enable;
        public byte type;
        public ulong GUID;
        public uint TS;
        public float m_splash_speed;
        public float m_land_width;
        public float m_vel_max_colum;
        public float m_vel_max_row;
        public byte Protect_time_state;

        public short Protect_time;
        public byte Protect_height_state;

        public short Protect_height;
        public byte Limit_height_state;

        public short Limit_height;
        public byte Limit_length_state;

        public short Limit_length;
        public byte Volate_state;

        public short Volate;
        public byte lance_state;

        public short lance_gain;

        public short Engain_value;

        public short Ele_state;

        public float m_notch_Hz;

        public float m_height_max;
        public byte m_accCtl_enable;

        public byte m_gain_eng;

        public short m_rpm_eng;

        public short Ser_O1_Min;

        public short Ser_O1_Mid;

        public short Ser_O1_Max;

        public byte Ser_O1_Type;
        /// <summary>
        /// 0 means forward and 1 means reverse. The same rule applies to every Ser_On_Rev field
        /// below.
        /// </summary>
        public byte Ser_O1_Rev;// 0正向 1反向

        public short Ser_O2_Min;

        public short Ser_O2_Mid;

        public short Ser_O2_Max;

        public byte Ser_O2_Type;
        public byte Ser_O2_Rev;// 0正向 1反向

        public short Ser_O3_Min;

        public short Ser_O3_Mid;

        public short Ser_O3_Max;

        public byte Ser_O3_Type;
        public byte Ser_O3_Rev;// 0正向 1反向

        public short Ser_O4_Min;

        public short Ser_O4_Mid;

        public short Ser_O4_Max;

        public byte Ser_O4_Type;

        public byte Ser_O4_Rev;// 0正向 1反向

        public short Ser_O5_Min;

        public short Ser_O5_Mid;

        public short Ser_O5_Max;

        public byte Ser_O5_Type;
        public byte Ser_O5_Rev;// 0正向 1反向

        public short Ser_O6_Min;

        public short Ser_O6_Mid;

        public short Ser_O6_Max;

        public byte Ser_O6_Type;
        public byte Ser_O6_Rev;// 0正向 1反向

        public short Ser_O7_Min;

        public short Ser_O7_Mid;

        public short Ser_O7_Max;

        public byte Ser_O7_Type;
        public byte Ser_O7_Rev;// 0正向 1反向

        public short Ser_O8_Min;

        public short Ser_O8_Mid;

        public short Ser_O8_Max;

        public byte Ser_O8_Type;

        public byte Ser_O8_Rev;// 0正向 1反向

        public byte Ser_Lon_Rang;

        public byte Ser_Lat_Rang;

        public byte Ser_Fre_Type;
        public byte m_flowmeter;

        public byte m_pumpEleState;

        public short m_WarningVolate1;

        public short m_WarningVolate2;

        public short m_CaiVolate;

        public byte m_LEDWarning;

        public byte m_ELECailState;
        public short m_flowmeterType;

        /// <summary>
        /// The reserve pads the payload to QUAROFEN_MSG_LENGTH. pack and unpack both loop over exactly
        /// 52 elements, so this array must keep that size.
        /// </summary>
        public byte[] res = new byte[52];

        public GCSToAPU2()
        {

            // The header values here are the class statics, so a new instance is ready to pack
            // without further setup.
            frmctrl = GCSToAPU2.QUAROFEN_MAG_TYPE;
            DstNode = GCSToAPU2.DNode;
            SrcNode = GCSToAPU2.SNode;
            payloadlen = GCSToAPU2.QUAROFEN_MSG_LENGTH;
            // The 16-bit command code is split high byte first. For 0x3004 this gives MSB 0x30 and
            // LSB 0x04.
            uAFN_MSB = (byte)((GCSToAPU2.GCS_APU_CMD_STATE >> 8) & 0xff);
            uAFN_LSB = (byte)(GCSToAPU2.GCS_APU_CMD_STATE & 0xff);
        }

        //construct for QuarofenPacket
        public GCSToAPU2(QuarofenPacket quarofenPacket)
        {
            // The header is copied from the received packet, but payloadlen is forced to the fixed
            // length, not taken from the packet.
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            payloadlen = GCSToAPU2.QUAROFEN_MSG_LENGTH;
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            // unpack reads 198 bytes in a fixed order. A shorter received payload fails, or reads
            // garbage, depending on how QuarofenPayload handles reads past its end.
            unpack(quarofenPacket.payload);
        }

        /// <summary>
        /// Builds a new packet each call. The write order below is the wire layout, and unpack must
        /// read in exactly the same order.
        /// </summary>
        public override QuarofenPacket pack()
        {
            QuarofenPacket quarofenPacket = new QuarofenPacket();

            quarofenPacket.frmctrl = QUAROFEN_MAG_TYPE;
            // The node numbers placed in the packet header come from SNode and DNode as written
            // here. They are not taken from this instance's DstNode and SrcNode.
            quarofenPacket.DstNode = SNode;
            quarofenPacket.SrcNode = DNode;
            quarofenPacket.payloadlen = GCSToAPU2.QUAROFEN_MSG_LENGTH;
            quarofenPacket.uAFN_MSB = (byte)((GCS_APU_CMD_STATE >> 8) & 0xff);
            quarofenPacket.uAFN_LSB = (byte)(GCS_APU_CMD_STATE & 0xff);

            quarofenPacket.payload.putByte(Version[0]);
            quarofenPacket.payload.putByte(Version[1]);
            quarofenPacket.payload.putByte(Version[2]);
            quarofenPacket.payload.putByte(Enable);
            quarofenPacket.payload.putByte(type);
            // The 8-byte GUID and the 4-byte TS follow five single bytes, so the payload has no
            // alignment padding.
            quarofenPacket.payload.putUnsignedLong(GUID);
            quarofenPacket.payload.putUnsignedInt(TS);
            quarofenPacket.payload.putFloat(m_splash_speed);

            quarofenPacket.payload.putFloat(m_land_width);
            quarofenPacket.payload.putFloat(m_vel_max_colum);
            quarofenPacket.payload.putFloat(m_vel_max_row);

            quarofenPacket.payload.putByte(Protect_time_state);
            quarofenPacket.payload.putShort(Protect_time);
            quarofenPacket.payload.putByte(Protect_height_state);
            quarofenPacket.payload.putShort(Protect_height);
            quarofenPacket.payload.putByte(Limit_height_state);
            quarofenPacket.payload.putShort(Limit_height);
            quarofenPacket.payload.putByte(Limit_length_state);
            quarofenPacket.payload.putShort(Limit_length);

            quarofenPacket.payload.putByte(Volate_state);
            quarofenPacket.payload.putShort(Volate);
            quarofenPacket.payload.putByte(lance_state);
            quarofenPacket.payload.putShort(lance_gain);
            // Engain_value and Ele_state have no state byte in front of them, unlike the
            // state/value pairs above.
            quarofenPacket.payload.putShort(Engain_value);
            quarofenPacket.payload.putShort(Ele_state);

            quarofenPacket.payload.putFloat(m_notch_Hz);

            quarofenPacket.payload.putFloat(m_height_max);
            quarofenPacket.payload.putByte(m_accCtl_enable);
            quarofenPacket.payload.putByte(m_gain_eng);
            quarofenPacket.payload.putShort(m_rpm_eng);

            // Eight servo blocks follow. Each block is Min, Mid, Max as shorts, then Type and Rev
            // as bytes: 8 bytes per servo and 64 bytes in total.
            quarofenPacket.payload.putShort(Ser_O1_Min);
            quarofenPacket.payload.putShort(Ser_O1_Mid);
            quarofenPacket.payload.putShort(Ser_O1_Max);
            quarofenPacket.payload.putByte(Ser_O1_Type);
            quarofenPacket.payload.putByte(Ser_O1_Rev);

            quarofenPacket.payload.putShort(Ser_O2_Min);
            quarofenPacket.payload.putShort(Ser_O2_Mid);
            quarofenPacket.payload.putShort(Ser_O2_Max);
            quarofenPacket.payload.putByte(Ser_O2_Type);
            quarofenPacket.payload.putByte(Ser_O2_Rev);

            quarofenPacket.payload.putShort(Ser_O3_Min);
            quarofenPacket.payload.putShort(Ser_O3_Mid);
            quarofenPacket.payload.putShort(Ser_O3_Max);
            quarofenPacket.payload.putByte(Ser_O3_Type);
            quarofenPacket.payload.putByte(Ser_O3_Rev);

            quarofenPacket.payload.putShort(Ser_O4_Min);
            quarofenPacket.payload.putShort(Ser_O4_Mid);
            quarofenPacket.payload.putShort(Ser_O4_Max);
            quarofenPacket.payload.putByte(Ser_O4_Type);
            quarofenPacket.payload.putByte(Ser_O4_Rev);

            quarofenPacket.payload.putShort(Ser_O5_Min);
            quarofenPacket.payload.putShort(Ser_O5_Mid);
            quarofenPacket.payload.putShort(Ser_O5_Max);
            quarofenPacket.payload.putByte(Ser_O5_Type);
            quarofenPacket.payload.putByte(Ser_O5_Rev);

            quarofenPacket.payload.putShort(Ser_O6_Min);
            quarofenPacket.payload.putShort(Ser_O6_Mid);
            quarofenPacket.payload.putShort(Ser_O6_Max);
            quarofenPacket.payload.putByte(Ser_O6_Type);
            quarofenPacket.payload.putByte(Ser_O6_Rev);

            quarofenPacket.payload.putShort(Ser_O7_Min);
            quarofenPacket.payload.putShort(Ser_O7_Mid);
            quarofenPacket.payload.putShort(Ser_O7_Max);
            quarofenPacket.payload.putByte(Ser_O7_Type);
            quarofenPacket.payload.putByte(Ser_O7_Rev);

            quarofenPacket.payload.putShort(Ser_O8_Min);
            quarofenPacket.payload.putShort(Ser_O8_Mid);
            quarofenPacket.payload.putShort(Ser_O8_Max);
            quarofenPacket.payload.putByte(Ser_O8_Type);
            quarofenPacket.payload.putByte(Ser_O8_Rev);

            quarofenPacket.payload.putByte(Ser_Lon_Rang);
            quarofenPacket.payload.putByte(Ser_Lat_Rang);
            quarofenPacket.payload.putByte(Ser_Fre_Type);

            quarofenPacket.payload.putByte(m_flowmeter);

            quarofenPacket.payload.putByte(m_pumpEleState);
            quarofenPacket.payload.putShort(m_WarningVolate1);
            quarofenPacket.payload.putShort(m_WarningVolate2);
            quarofenPacket.payload.putShort(m_CaiVolate);
            quarofenPacket.payload.putByte(m_LEDWarning);
            quarofenPacket.payload.putByte(m_ELECailState);
            quarofenPacket.payload.putShort(m_flowmeterType);
            // Writes the reserve so that the payload reaches 198 bytes.
            for (int i = 0; i != 52; i++)
            {
                quarofenPacket.payload.putByte(res[i]);
            }

            return quarofenPacket;
        }


        public override void unpack(QuarofenPayload payload)
        {
            // Reading starts from index 0, so the same payload object can be unpacked again.
            payload.resetIndex();

            Version[0] = payload.getByte();
            Version[1] = payload.getByte();
            Version[2] = payload.getByte();
            Enable = payload.getByte();
            type = payload.getByte();
            GUID = payload.getUnsignedLong();
            TS = payload.getUnsignedInt();

            m_splash_speed = payload.getFloat();
            m_land_width = payload.getFloat();
            m_vel_max_colum = payload.getFloat();
            m_vel_max_row = payload.getFloat();

            Protect_time_state = payload.getByte();
            Protect_time = payload.getShort();
            Protect_height_state = payload.getByte();
            Protect_height = payload.getShort();
            Limit_height_state = payload.getByte();
            Limit_height = payload.getShort();
            Limit_length_state = payload.getByte();
            Limit_length = payload.getShort();

            Volate_state = payload.getByte();
            Volate = payload.getShort();
            lance_state = payload.getByte();
            lance_gain = payload.getShort();
            Engain_value = payload.getShort();
            Ele_state = payload.getShort();

            m_notch_Hz = payload.getFloat();
            m_height_max = payload.getFloat();
            m_accCtl_enable = payload.getByte();
            m_gain_eng = payload.getByte();
            m_rpm_eng = payload.getShort();

            Ser_O1_Min = payload.getShort();
            Ser_O1_Mid = payload.getShort();
            Ser_O1_Max = payload.getShort();
            Ser_O1_Type = payload.getByte();
            Ser_O1_Rev = payload.getByte();

            Ser_O2_Min = payload.getShort();
            Ser_O2_Mid = payload.getShort();
            Ser_O2_Max = payload.getShort();
            Ser_O2_Type = payload.getByte();
            Ser_O2_Rev = payload.getByte();

            Ser_O3_Min = payload.getShort();
            Ser_O3_Mid = payload.getShort();
            Ser_O3_Max = payload.getShort();
            Ser_O3_Type = payload.getByte();
            Ser_O3_Rev = payload.getByte();

            Ser_O4_Min = payload.getShort();
            Ser_O4_Mid = payload.getShort();
            Ser_O4_Max = payload.getShort();
            Ser_O4_Type = payload.getByte();
            Ser_O4_Rev = payload.getByte();

            Ser_O5_Min = payload.getShort();
            Ser_O5_Mid = payload.getShort();
            Ser_O5_Max = payload.getShort();
            Ser_O5_Type = payload.getByte();
            Ser_O5_Rev = payload.getByte();

            Ser_O6_Min = payload.getShort();
            Ser_O6_Mid = payload.getShort();
            Ser_O6_Max = payload.getShort();
            Ser_O6_Type = payload.getByte();
            Ser_O6_Rev = payload.getByte();

            Ser_O7_Min = payload.getShort();
            Ser_O7_Mid = payload.getShort();
            Ser_O7_Max = payload.getShort();
            Ser_O7_Type = payload.getByte();
            Ser_O7_Rev = payload.getByte();

            Ser_O8_Min = payload.getShort();
            Ser_O8_Mid = payload.getShort();
            Ser_O8_Max = payload.getShort();
            Ser_O8_Type = payload.getByte();
            Ser_O8_Rev = payload.getByte();

            Ser_Lon_Rang = payload.getByte();
            Ser_Lat_Rang = payload.getByte();
            Ser_Fre_Type = payload.getByte();

            m_flowmeter = payload.getByte();
            m_pumpEleState = payload.getByte();

            m_WarningVolate1 = payload.getShort();
            m_WarningVolate2 = payload.getShort();
            m_CaiVolate = payload.getShort();
            m_LEDWarning = payload.getByte();
            m_ELECailState = payload.getByte();
            m_flowmeterType = payload.getShort();

            // Reads the trailing reserve so that all 198 bytes are consumed.
            for (int i = 0; i != 52; i++)
            {
                res[i] = payload.getByte();
            }
        }

        public string toString()
        {

            return "QUAROFEN_MSG_APUToGCS2";
        }
    }
}
