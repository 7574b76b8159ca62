/*
 * Converts a set of flight-control tuning values to and from a packet payload in one fixed byte
 * layout. The default constructor fills in a header for an outgoing message. The packet
 * constructor copies a received header and decodes the payload at once. pack() writes every public
 * field into a new QuarofenPacket in declaration order, except that Version comes first and motor
 * 8 puts Yaw before Thr. unpack() reads them back in the same order, so the field lists in pack()
 * and unpack() must be changed together or every later field shifts.
 */
using System;
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Message.QuarofenMessage.APUState
{
    /// <summary>
    /// APU调参指令或用于读取飞控参数
    /// </summary>
    public class GCSToAPU1:QuarofenMessages
    {
        /// <summary>
        /// 飞控消息--类型
        /// </summary>
        public static byte QUAROFEN_MAG_TYPE = 0x00;

        /// <summary>
        /// APU调参指令或用于读取飞控参数
        /// </summary>
        public static byte DNode = 0x05;

        /// <summary>
        /// GCS控制台报文
        /// </summary>
        public static byte SNode = 0x01;

        /// <summary>
        /// AFH--日常--uAFN报文类型 GCS->APU--GCS下发参数修改
        /// </summary>
        public static ushort APU_GCS_CMD_STATE = (ushort)QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE1;

        /// <summary>
        /// 5--APU状态--报文长度-----默认长度
        /// </summary>
        public static byte QUAROFEN_MSG_LENGTH = 218;

        /// <summary>
        /// 序列号
        /// </summary>
        private static ushort serialVersionUID = GCSToAPU1.APU_GCS_CMD_STATE;

        /// <summary>
        /// Enable, type, GUID and TS are sent right after Version on the wire, even though Version
        /// is declared below them.
        /// </summary>
        public byte Enable;
        /// <summary>
        /// A single raw byte, written fifth on the wire right after Enable. The class gives its
        /// values no meaning and does no checking.
        /// </summary>
        public Byte type;
        /// <summary>
        /// A 64-bit unsigned value that goes through putUnsignedLong in pack() and getUnsignedLong
        /// in unpack(), so both directions use the same width.
        /// </summary>
        public ulong GUID;
        /// <summary>
        /// A 32-bit unsigned value that follows GUID directly. It is the last header-like field
        /// before the tuning shorts begin.
        /// </summary>
        public uint TS;
        //指令体
        public byte[] Version = new Byte[3];//帧版本，3字节版本号，例如固件版本V2.00.0084，则Version[0]=0x00，Version[1]=0x00,Version[2]=0x84
        
        //1、增稳角速度外环参数调整
        public short m_base_gain_pitch;//俯仰基础增益
        /// <summary>
        /// The base gains cover four axes (pitch, roll, yaw, vertical), but the attitude gains
        /// below cover only three. The groups differ in length, so the wire offsets after them
        /// depend on both counts.
        /// </summary>
        public short m_base_gain_roll;//横滚基础增益
        public short m_base_gain_yaw;//航向基础增益
        public short m_base_gain_vert;//高度基础增益
        public short m_att_gain_pitch;//俯仰角度修正量
        public short m_att_gain_roll;//横滚角度修正量
        public short m_att_gain_yaw;//航向角度修正量
        public short m_stab_gain_pitch;//俯仰比例修正量
        public short m_stab_gain_roll;//横滚比例修正量
        public short m_stab_gain_yaw;//航向比例修正量
        public short m_stab_gain_vert;//高度比例修正量
        public short m_stick_gain_pitch;//俯仰摇杆量修正
        public short m_stick_gain_roll;//横滚摇杆量修正
        /// <summary>
        /// The speed gains have pitch, roll and yaw entries but no vertical one, and the stick
        /// gains have only pitch and roll. In total, groups 1 to 4 add up to 28 shorts before the
        /// channel block.
        /// </summary>
        public short m_speed_gain_pitch;//俯仰速度修正
        public short m_speed_gain_roll;//横滚速度修正
        public short m_speed_gain_yaw;//航向速度修正

        //2、位置环参数调整
        public short m_vel_gain_lon;//前后速度增益
        /// <summary>
        /// Three velocity gains, written in the order lon, lat, vert directly after
        /// m_speed_gain_yaw.
        /// </summary>
        public short m_vel_gain_lat;//左右速度增益
        public short m_vel_gain_vert;//垂直速度增益
        //3、高度环参数调整
        public short m_lp_pitch;//纵向位置增益
        /// <summary>
        /// The position gains return to four axes, including yaw, and are written in the order
        /// pitch, roll, yaw, vert.
        /// </summary>
        public short m_lp_roll;//横向位置增益
        public short m_lp_yaw;//航向位置增益
        public short m_lp_vert;//垂直位置增益
        //4、限制参数调整
        public short m_vel_lon_max;//纵向最大允许速度
        /// <summary>
        /// The limits hold three speed maxima and two angle maxima, with no yaw limit. m_roll_max
        /// is the last tuning short before the channel block.
        /// </summary>
        public short m_vel_lat_max;//横向最大允许速度
        public short m_vel_vert_max;//垂直最大允许速度
        public short m_pitch_max;//俯仰最大允许角度
        public short m_roll_max;//横滚最大允许角度

        //5、舵机通道参数修改(预留)
        public short CH1_MAX;
        /// <summary>
        /// CH1 to CH12 each contribute four shorts in the fixed order MAX, MIN, Mid, Cur. pack()
        /// and unpack() walk them one channel at a time, giving 48 shorts with nothing between
        /// channels.
        /// </summary>
        public short CH1_MIN;
        public short CH1_Mid;
        public short CH1_Cur;       
        public short CH2_MAX;
        public short CH2_MIN;
        public short CH2_Mid;
        public short CH2_Cur;
        public short CH3_MAX;
        public short CH3_MIN;
        public short CH3_Mid;
        public short CH3_Cur;
        public short CH4_MAX;
        public short CH4_MIN;
        public short CH4_Mid;
        public short CH4_Cur;
        public short CH5_MAX;
        public short CH5_MIN;
        public short CH5_Mid;
        public short CH5_Cur;
        public short CH6_MAX;
        public short CH6_MIN;
        public short CH6_Mid;
        public short CH6_Cur;
        public short CH7_MAX;
        public short CH7_MIN;
        public short CH7_Mid;
        public short CH7_Cur;
        public short CH8_MAX;
        public short CH8_MIN;
        public short CH8_Mid;
        public short CH8_Cur;
        public short CH9_MAX;
        public short CH9_MIN;
        public short CH9_Mid;
        public short CH9_Cur;
        public short CH10_MAX;
        public short CH10_MIN;
        public short CH10_Mid;
        public short CH10_Cur;
        public short CH11_MAX;
        public short CH11_MIN;
        public short CH11_Mid;
        public short CH11_Cur;
        public short CH12_MAX;
        public short CH12_MIN;
        public short CH12_Mid;
        public short CH12_Cur;

        //6、临时测发参数修改
        public byte m_Copter_Type;//飞行器类型0x00--四旋翼，0x01--八旋翼
        /// <summary>
        /// Signed motor-mix coefficients, one byte each, in the range -128..127. Motors 1 to 7 are
        /// ordered Pitch, Roll, Thr, Yaw.
        /// </summary>
        public sbyte m_M1_Pitch;
        public sbyte m_M1_Roll;
        public sbyte m_M1_Thr;
        public sbyte m_M1_Yaw;
        public sbyte m_M2_Pitch;
        public sbyte m_M2_Roll;
        public sbyte m_M2_Thr;
        public sbyte m_M2_Yaw;
        public sbyte m_M3_Pitch;
        public sbyte m_M3_Roll;
        public sbyte m_M3_Thr;
        public sbyte m_M3_Yaw;
        public sbyte m_M4_Pitch;
        public sbyte m_M4_Roll;
        public sbyte m_M4_Thr;
        public sbyte m_M4_Yaw;
        public sbyte m_M5_Pitch;
        public sbyte m_M5_Roll;
        public sbyte m_M5_Thr;
        public sbyte m_M5_Yaw;
        public sbyte m_M6_Pitch;
        public sbyte m_M6_Roll;
        public sbyte m_M6_Thr;
        public sbyte m_M6_Yaw;
        public sbyte m_M7_Pitch;
        public sbyte m_M7_Roll;
        public sbyte m_M7_Thr;
        public sbyte m_M7_Yaw;
        public sbyte m_M8_Pitch;
        public sbyte m_M8_Roll;
        /// <summary>
        /// For motor 8 the order is Yaw before Thr, unlike motors 1 to 7. pack() and unpack() both
        /// follow this order, so keep them matched.
        /// </summary>
        public sbyte m_M8_Yaw;
        /// <summary>
        /// m_M8_Thr is the last motor field on the wire and is followed directly by
        /// m_EngineTestState.
        /// </summary>
        public sbyte m_M8_Thr;

        //7、发动机地面测试状态
        public byte m_EngineTestState;

        //8、预留字段
        public byte[] res = new byte[15];

       /// <summary>
       /// Builds an empty outgoing command with the default header. uAFN 0x3003 is split into MSB
       /// 0x30 and LSB 0x03.
       /// </summary>
       public GCSToAPU1()
        {
            
            // QUAROFEN_MAG_TYPE, DNode, SNode and QUAROFEN_MSG_LENGTH are public static and
            // assignable. Changing one therefore changes the header of every message built
            // afterwards, including packets made by pack().
            this.frmctrl = QUAROFEN_MAG_TYPE;
            this.DstNode = DNode;
            this.SrcNode = SNode;
            // 218 matches the fields if shorts take 2 bytes, GUID 8 and TS 4. The 76 shorts give
            // 152 bytes, the single bytes (Version 3, Enable, type, copter type, 32 motor bytes,
            // engine state, 15 reserved) give 54, and GUID plus TS give 12, for 218 in total.
            this.payloadlen = QUAROFEN_MSG_LENGTH;
            this.uAFN_MSB = (byte)((APU_GCS_CMD_STATE >> 8) & 0x00FF);
            this.uAFN_LSB = (byte)((APU_GCS_CMD_STATE) & 0x00FF);
        }

       /// <summary>
       /// Takes its header from a received packet. payloadlen is still forced to 218 rather than
       /// copied, and the payload is decoded straight away.
       /// </summary>
       public GCSToAPU1(QuarofenPacket quarofenPacket)
       {
           
           // The header bytes are copied from the packet as-is. The uAFN bytes therefore reflect
           // what was received, not APU_GCS_CMD_STATE, and nothing here checks that they match.
           this.frmctrl = quarofenPacket.frmctrl;
           this.DstNode = quarofenPacket.DstNode;
           this.SrcNode = quarofenPacket.SrcNode;
           this.payloadlen = QUAROFEN_MSG_LENGTH;
           this.uAFN_MSB = quarofenPacket.uAFN_MSB;
           this.uAFN_LSB = quarofenPacket.uAFN_LSB;
           // unpack runs last, after all header fields are set. It reads only the payload and
           // ignores the copied header.
           this.unpack(quarofenPacket.payload);
       }

       /// <summary>
       /// This is an ordinary method, not an override of Object.ToString. String conversion and
       /// interpolation of a GCSToAPU1 therefore do not call it and yield the type name instead.
       /// </summary>
       public String toString()
       {
           // The returned text is a fixed tag and contains none of the field values.
           return "QUAROFEN_MSG_GCSTOAPU1";
       }

        

       /// <summary>
       /// The header nodes here run from DNode to SNode, the reverse of the default constructor.
       /// Only the constant fields are written into the header.
       /// </summary>
       public override QuarofenPacket pack()
       {
           PhysicalInterface.Message.QuarofenPak.QuarofenPacket quarofenPacket = new PhysicalInterface.Message.QuarofenPak.QuarofenPacket();
           quarofenPacket.frmctrl = QUAROFEN_MAG_TYPE;
           // The instance's own header fields are not read here. A message decoded from a received
           // packet is re-packed with the static header values, not the ones it arrived with.
           quarofenPacket.DstNode = SNode;
           quarofenPacket.SrcNode = DNode;
           quarofenPacket.payloadlen = QUAROFEN_MSG_LENGTH;
           quarofenPacket.uAFN_MSB = (byte)((APU_GCS_CMD_STATE >> 8) & 0x00FF);
           quarofenPacket.uAFN_LSB = (byte)((APU_GCS_CMD_STATE) & 0x00FF);
           // The write order below defines the wire layout. It must stay field-for-field identical
           // to unpack().
           quarofenPacket.payload.putByte(this.Version[0]);
           quarofenPacket.payload.putByte(this.Version[1]);
           quarofenPacket.payload.putByte(this.Version[2]);
           quarofenPacket.payload.putByte(Enable);
           quarofenPacket.payload.putByte(type);
           // With the widths assumed above, GUID occupies bytes 5 to 12 and TS bytes 13 to 16. The
           // first short, m_base_gain_pitch, therefore starts at byte 17.
           quarofenPacket.payload.putUnsignedLong(GUID);
           quarofenPacket.payload.putUnsignedInt(TS);
           // The 28 tuning shorts follow in the same group order as the field declarations. The
           // blank lines here group them and have no effect on the output.
           quarofenPacket.payload.putShort(this.m_base_gain_pitch);
           quarofenPacket.payload.putShort(this.m_base_gain_roll);
           quarofenPacket.payload.putShort(this.m_base_gain_yaw);
           quarofenPacket.payload.putShort(this.m_base_gain_vert);

           quarofenPacket.payload.putShort(this.m_att_gain_pitch);
           quarofenPacket.payload.putShort(this.m_att_gain_roll);
           quarofenPacket.payload.putShort(this.m_att_gain_yaw);

           quarofenPacket.payload.putShort(this.m_stab_gain_pitch);
           quarofenPacket.payload.putShort(this.m_stab_gain_roll);
           quarofenPacket.payload.putShort(this.m_stab_gain_yaw);
           quarofenPacket.payload.putShort(this.m_stab_gain_vert);
           quarofenPacket.payload.putShort(this.m_stick_gain_pitch);
           quarofenPacket.payload.putShort(this.m_stick_gain_roll);
           quarofenPacket.payload.putShort(this.m_speed_gain_pitch);
           quarofenPacket.payload.putShort(this.m_speed_gain_roll);
           quarofenPacket.payload.putShort(this.m_speed_gain_yaw);

           quarofenPacket.payload.putShort(this.m_vel_gain_lon);
           quarofenPacket.payload.putShort(this.m_vel_gain_lat);
           quarofenPacket.payload.putShort(this.m_vel_gain_vert);

           quarofenPacket.payload.putShort(this.m_lp_pitch);
           quarofenPacket.payload.putShort(this.m_lp_roll);
           quarofenPacket.payload.putShort(this.m_lp_yaw);
           quarofenPacket.payload.putShort(this.m_lp_vert);

           quarofenPacket.payload.putShort(this.m_vel_lon_max);
           quarofenPacket.payload.putShort(this.m_vel_lat_max);
           quarofenPacket.payload.putShort(this.m_vel_vert_max);
           quarofenPacket.payload.putShort(this.m_pitch_max);
           quarofenPacket.payload.putShort(this.m_roll_max);
           // The channel block starts right after m_roll_max, with no marker or count. The
           // receiver finds it only by its position.
           quarofenPacket.payload.putShort(this.CH1_MAX);
           quarofenPacket.payload.putShort(this.CH1_MIN);
           quarofenPacket.payload.putShort(this.CH1_Mid);
           quarofenPacket.payload.putShort(this.CH1_Cur);
           quarofenPacket.payload.putShort(this.CH2_MAX);
           quarofenPacket.payload.putShort(this.CH2_MIN);
           quarofenPacket.payload.putShort(this.CH2_Mid);
           quarofenPacket.payload.putShort(this.CH2_Cur);
           quarofenPacket.payload.putShort(this.CH3_MAX);
           quarofenPacket.payload.putShort(this.CH3_MIN);
           quarofenPacket.payload.putShort(this.CH3_Mid);
           quarofenPacket.payload.putShort(this.CH3_Cur);
           quarofenPacket.payload.putShort(this.CH4_MAX);
           quarofenPacket.payload.putShort(this.CH4_MIN);
           quarofenPacket.payload.putShort(this.CH4_Mid);
           quarofenPacket.payload.putShort(this.CH4_Cur);
           quarofenPacket.payload.putShort(this.CH5_MAX);
           quarofenPacket.payload.putShort(this.CH5_MIN);
           quarofenPacket.payload.putShort(this.CH5_Mid);
           quarofenPacket.payload.putShort(this.CH5_Cur);
           quarofenPacket.payload.putShort(this.CH6_MAX);
           quarofenPacket.payload.putShort(this.CH6_MIN);
           quarofenPacket.payload.putShort(this.CH6_Mid);
           quarofenPacket.payload.putShort(this.CH6_Cur);
           quarofenPacket.payload.putShort(this.CH7_MAX);
           quarofenPacket.payload.putShort(this.CH7_MIN);
           quarofenPacket.payload.putShort(this.CH7_Mid);
           quarofenPacket.payload.putShort(this.CH7_Cur);
           quarofenPacket.payload.putShort(this.CH8_MAX);
           quarofenPacket.payload.putShort(this.CH8_MIN);
           quarofenPacket.payload.putShort(this.CH8_Mid);
           quarofenPacket.payload.putShort(this.CH8_Cur);
           quarofenPacket.payload.putShort(this.CH9_MAX);
           quarofenPacket.payload.putShort(this.CH9_MIN);
           quarofenPacket.payload.putShort(this.CH9_Mid);
           quarofenPacket.payload.putShort(this.CH9_Cur);
           quarofenPacket.payload.putShort(this.CH10_MAX);
           quarofenPacket.payload.putShort(this.CH10_MIN);
           quarofenPacket.payload.putShort(this.CH10_Mid);
           quarofenPacket.payload.putShort(this.CH10_Cur);
           quarofenPacket.payload.putShort(this.CH11_MAX);
           quarofenPacket.payload.putShort(this.CH11_MIN);
           quarofenPacket.payload.putShort(this.CH11_Mid);
           quarofenPacket.payload.putShort(this.CH11_Cur);
           quarofenPacket.payload.putShort(this.CH12_MAX);
           quarofenPacket.payload.putShort(this.CH12_MIN);
           quarofenPacket.payload.putShort(this.CH12_Mid);
           quarofenPacket.payload.putShort(this.CH12_Cur);

           // Motor-mix sbytes are written through putByte, so the sign survives only as the raw
           // byte. unpack() reads them back with getSbyte.
           quarofenPacket.payload.putByte(this.m_Copter_Type);
           quarofenPacket.payload.putByte(this.m_M1_Pitch);
           quarofenPacket.payload.putByte(this.m_M1_Roll);
           quarofenPacket.payload.putByte(this.m_M1_Thr);
           quarofenPacket.payload.putByte(this.m_M1_Yaw);
           quarofenPacket.payload.putByte(this.m_M2_Pitch);
           quarofenPacket.payload.putByte(this.m_M2_Roll);
           quarofenPacket.payload.putByte(this.m_M2_Thr);
           quarofenPacket.payload.putByte(this.m_M2_Yaw);
           quarofenPacket.payload.putByte(this.m_M3_Pitch);
           quarofenPacket.payload.putByte(this.m_M3_Roll);
           quarofenPacket.payload.putByte(this.m_M3_Thr);
           quarofenPacket.payload.putByte(this.m_M3_Yaw);
           quarofenPacket.payload.putByte(this.m_M4_Pitch);
           quarofenPacket.payload.putByte(this.m_M4_Roll);
           quarofenPacket.payload.putByte(this.m_M4_Thr);
           quarofenPacket.payload.putByte(this.m_M4_Yaw);
           quarofenPacket.payload.putByte(this.m_M5_Pitch);
           quarofenPacket.payload.putByte(this.m_M5_Roll);
           quarofenPacket.payload.putByte(this.m_M5_Thr);
           quarofenPacket.payload.putByte(this.m_M5_Yaw);
           quarofenPacket.payload.putByte(this.m_M6_Pitch);
           quarofenPacket.payload.putByte(this.m_M6_Roll);
           quarofenPacket.payload.putByte(this.m_M6_Thr);
           quarofenPacket.payload.putByte(this.m_M6_Yaw);
           quarofenPacket.payload.putByte(this.m_M7_Pitch);
           quarofenPacket.payload.putByte(this.m_M7_Roll);
           quarofenPacket.payload.putByte(this.m_M7_Thr);
           quarofenPacket.payload.putByte(this.m_M7_Yaw);
           quarofenPacket.payload.putByte(this.m_M8_Pitch);
           quarofenPacket.payload.putByte(this.m_M8_Roll);
           quarofenPacket.payload.putByte(this.m_M8_Yaw);
           quarofenPacket.payload.putByte(this.m_M8_Thr);
           // The engine test state is one byte placed after the motor block and before the
           // reserved bytes. It has no range check, so any byte value is sent.
           quarofenPacket.payload.putByte(this.m_EngineTestState);

           // Always writes exactly 15 reserved bytes, so res must keep at least 15 elements.
           for (int i = 0; i != 15; i++)
           {
               quarofenPacket.payload.putByte(res[i]);
           }

           // pack only reads fields and builds a new packet on each call. The message object is
           // left unchanged and can be packed more than once.
           return quarofenPacket;
       }

        /// <summary>
        /// Rewinds the payload and reads fields in the same order pack() wrote them. A payload
        /// shorter than 218 bytes runs out partway through.
        /// </summary>
        public override void unpack(PhysicalInterface.Message.QuarofenPak.QuarofenPayload payload)
        {
            // Resetting first makes unpack decode from the start of the payload, even if an
            // earlier read, such as a previous unpack of the same packet, moved the read position.
            payload.resetIndex();
            // Version is filled in place, not reallocated. Any other reference to the same array
            // sees the new bytes after unpack.
            Version[0] = payload.getByte();
            Version[1] = payload.getByte();
            Version[2] = payload.getByte();
            // Enable and type are read straight after Version, matching the wire order in pack()
            // rather than the declaration order.
            Enable = payload.getByte();
            type = payload.getByte();
            GUID = payload.getUnsignedLong();
            TS = payload.getUnsignedInt();
            // From here on the shorts are read in the same 28-value group order pack() used. A
            // field inserted on one side only shifts every later value by two bytes.
            this.m_base_gain_pitch=payload.getShort();
            this.m_base_gain_roll=payload.getShort();
            this.m_base_gain_yaw=payload.getShort();
            this.m_base_gain_vert=payload.getShort();

            this.m_att_gain_pitch = payload.getShort();
            this.m_att_gain_roll = payload.getShort();
            this.m_att_gain_yaw = payload.getShort();

            this.m_stab_gain_pitch = payload.getShort();
            this.m_stab_gain_roll = payload.getShort();
            this.m_stab_gain_yaw = payload.getShort();
            this.m_stab_gain_vert = payload.getShort();
            this.m_stick_gain_pitch = payload.getShort();
            this.m_stick_gain_roll = payload.getShort();
            this.m_speed_gain_pitch = payload.getShort();
            this.m_speed_gain_roll = payload.getShort();
            this.m_speed_gain_yaw = payload.getShort();

            this.m_vel_gain_lon = payload.getShort();
            this.m_vel_gain_lat = payload.getShort();
            this.m_vel_gain_vert = payload.getShort();

            this.m_lp_pitch=payload.getShort();
            this.m_lp_roll=payload.getShort();
            this.m_lp_yaw=payload.getShort();
            this.m_lp_vert=payload.getShort();

            this.m_vel_lon_max = payload.getShort();
            this.m_vel_lat_max = payload.getShort();
            this.m_vel_vert_max = payload.getShort();
            this.m_pitch_max = payload.getShort();
            this.m_roll_max = payload.getShort();
        
          
            
            // Each channel is read as MAX, MIN, Mid, Cur, matching pack(). A swap inside one
            // channel would go unnoticed, because every value has the same type.
            this.CH1_MAX=payload.getShort();
            this.CH1_MIN=payload.getShort();
            this.CH1_Mid=payload.getShort();
            this.CH1_Cur=payload.getShort();

            this.CH2_MAX=payload.getShort();
            this.CH2_MIN=payload.getShort();
            this.CH2_Mid=payload.getShort();
            this.CH2_Cur=payload.getShort();

            this.CH3_MAX=payload.getShort();
            this.CH3_MIN=payload.getShort();
            this.CH3_Mid=payload.getShort();
            this.CH3_Cur=payload.getShort();

            this.CH4_MAX=payload.getShort();
            this.CH4_MIN=payload.getShort();
            this.CH4_Mid=payload.getShort();
            this.CH4_Cur=payload.getShort();

            this.CH5_MAX= payload.getShort();
            this.CH5_MIN=payload.getShort();
            this.CH5_Mid=payload.getShort();
            this.CH5_Cur=payload.getShort();

            this.CH6_MAX= payload.getShort();
            this.CH6_MIN=payload.getShort();
            this.CH6_Mid=payload.getShort();
            this.CH6_Cur=payload.getShort();

            this.CH7_MAX=payload.getShort();
            this.CH7_MIN=payload.getShort();
            this.CH7_Mid=payload.getShort();
            this.CH7_Cur= payload.getShort();

            this.CH8_MAX=payload.getShort();
            this.CH8_MIN=payload.getShort();
            this.CH8_Mid=payload.getShort();
            this.CH8_Cur=payload.getShort();

            this.CH9_MAX=payload.getShort();
            this.CH9_MIN=payload.getShort();
            this.CH9_Mid=payload.getShort();
            this.CH9_Cur=payload.getShort();

            this.CH10_MAX=payload.getShort();
            this.CH10_MIN=payload.getShort();
            this.CH10_Mid=payload.getShort();
            this.CH10_Cur=payload.getShort();

            this.CH11_MAX=payload.getShort();
            this.CH11_MIN=payload.getShort();
            this.CH11_Mid=payload.getShort();
            this.CH11_Cur=payload.getShort();

            this.CH12_MAX=payload.getShort();
            this.CH12_MIN=payload.getShort();
            this.CH12_Mid=payload.getShort();
            this.CH12_Cur=payload.getShort();

            // m_Copter_Type is read as an unsigned byte, but the motor coefficients that follow
            // are read as signed bytes, so the two kinds of byte are interpreted differently.
            this.m_Copter_Type=payload.getByte();
            this.m_M1_Pitch=payload.getSbyte();
            this.m_M1_Roll=payload.getSbyte();
            this.m_M1_Thr=payload.getSbyte();
            this.m_M1_Yaw=payload.getSbyte();
            this.m_M2_Pitch=payload.getSbyte();
            this.m_M2_Roll=payload.getSbyte();
            this.m_M2_Thr=payload.getSbyte();
            this.m_M2_Yaw=payload.getSbyte();
            this.m_M3_Pitch=payload.getSbyte();
            this.m_M3_Roll=payload.getSbyte();
            this.m_M3_Thr=payload.getSbyte();
            this.m_M3_Yaw=payload.getSbyte();
            this.m_M4_Pitch=payload.getSbyte();
            this.m_M4_Roll=payload.getSbyte();
            this.m_M4_Thr=payload.getSbyte();
            this.m_M4_Yaw=payload.getSbyte();
            this.m_M5_Pitch=payload.getSbyte();
            this.m_M5_Roll=payload.getSbyte();
            this.m_M5_Thr=payload.getSbyte();
            this.m_M5_Yaw=payload.getSbyte();
            this.m_M6_Pitch=payload.getSbyte();
            this.m_M6_Roll=payload.getSbyte();
            this.m_M6_Thr=payload.getSbyte();
            this.m_M6_Yaw=payload.getSbyte();
            this.m_M7_Pitch=payload.getSbyte();
            this.m_M7_Roll=payload.getSbyte();
            this.m_M7_Thr=payload.getSbyte();
            this.m_M7_Yaw=payload.getSbyte();
            this.m_M8_Pitch=payload.getSbyte();
            this.m_M8_Roll=payload.getSbyte();
            this.m_M8_Yaw=payload.getSbyte();
            this.m_M8_Thr=payload.getSbyte();

            // The engine state is read as the byte just after m_M8_Thr, so any change to the motor
            // order moves where this value is taken from.
            this.m_EngineTestState = payload.getByte();

            // res is filled in place like Version and reads exactly 15 bytes. Any payload bytes
            // beyond those 15 are left unread.
            for(int i=0;i!=15;i++)
            {
                this.res[i] = payload.getByte();
            }
            

        }
    }
}
