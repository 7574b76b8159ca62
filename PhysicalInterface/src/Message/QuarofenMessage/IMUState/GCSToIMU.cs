/*
 * Holds one IMU state record and converts it to and from a packet payload. pack builds a new
 * packet with a fixed header and writes the fields in a fixed order, low byte first. The
 * constructor that takes a packet copies the header and calls unpack, which resets the payload's
 * read cursor and reads the same sequence back. Field widths in pack and unpack must match each
 * other and add up to QUAROFEN_MSG_LENGTH; otherwise every field after a mismatch is read from the
 * wrong offset.
 */
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Message.QuarofenMessage;
using System;


namespace PhysicalInterface.Message.QuarofenMessage.IMUState
{
    public class GCSToIMU : QuarofenMessages
    {
        /// <summary>
        /// pack stores SNode in DstNode and DNode in SrcNode, so these packets go from node 5 to
        /// node 2.
        /// </summary>
        public static byte QUAROFEN_MAG_TYPE = 0;
        public static byte DNode = 5;
        public static byte SNode = 2;

        /// <summary>
        /// The 16-bit action code is sent as two header bytes, with the high byte in uAFN_MSB and
        /// the low byte in uAFN_LSB.
        /// </summary>
        public static ushort IMU_GCS_DATA_STATE = (ushort)QuarofenMessageUtil.QuarofenDataAction.IMU_GCS_DATA_STATE;
        /// <summary>
        /// Payload size in bytes: 5 single bytes, GUID 8, TS 4, 2 state bytes, 17 shorts (34), 8
        /// flag bytes, 3 DGNS shorts (6), 2 lidar bytes, alt_lsr 2, baro_new 4 and res 8. That
        /// gives 5+8+4+2+34+8+6+2+2+4+8 = 83.
        /// </summary>
        public static byte QUAROFEN_MSG_LENGTH = 83;
        ////////////
        public byte[] Version = new byte[3];
        public byte Enable = 0;
        public byte type = 0;

        /// <summary>
        /// GUID and TS are written as 8 and 4 bytes and read back through the signed getters, whose
        /// casts keep the bit pattern unchanged.
        /// </summary>
        public ulong GUID = 0;
        public uint TS = 0;

        public byte GyroState = 0;                /* NOT USED, AHRS use */
        public byte AccState = 0;                 /* NOT USED, AHRS use */
        public short gyr_x = 0;
        public short gyr_y = 0;
        public short gyr_z = 0;
        public short gyr_x_Temp = 0;
        public short gyr_y_Temp = 0;
        public short gyr_z_Temp = 0;                /* NOT USED, AHRS use */
        public short acc_x = 0;
        public short acc_y = 0;
        public short acc_z = 0;
        public short xImu = 0;
        public short yImu = 0;
        public short zImu = 0;
        public short xGPS = 0;
        public short yGPS = 0;
        public short zGPS = 0;
        public short baro = 0;
        public short aGPS = 0;

        public byte magnic_calitype = 0;              /* magnetometer callibration type: 1 normal, 2 ellypsd*/
        public byte magnic_begincalit = 0;            /* begin calibration flag or finish calibration flag */
        public byte magnic_state = 0;

        public byte accNeedCaliFlag = 0;              /*acc need calibration flag*/

        public byte gyrNeedCaliFlag = 0;              /*gyr need calibration flag*/

        public byte doubleAntennaUsingFlag = 0;       /*双天线处理标志位*/

        public byte GNSUsingFlag = 0;
        public byte DGNSUsingFlag = 0;

        public short xGPS_DGNS = 0;
        public short yGPS_DGNS = 0;
        public short zGPS_DGNS = 0;

        public byte LidarEnableFlag = 0;              /* Enable Flag for Lidar Srf-10*/
        public byte LidarStateControl = 0;            /*True or False send data, default 5Hz*/
        public short alt_lsr = 0;

        public int baro_new = 0;

        /// <summary>
        /// Both loops copy these eight trailing bytes as they are, indexing 0 to 7, so the array
        /// must keep at least eight entries.
        /// </summary>
        public byte[] res = new byte[8];
        private static ushort serialVersionUID = IMU_GCS_DATA_STATE;




        /// <summary>
        /// Sets the header to the same values pack writes; all field values start at zero.
        /// </summary>
        public GCSToIMU()
        {
            frmctrl = QUAROFEN_MAG_TYPE;
            DstNode = SNode;
            SrcNode = DNode;
            payloadlen = QUAROFEN_MSG_LENGTH;
            uAFN_MSB = (byte)((IMU_GCS_DATA_STATE >> 8) & 0xff);
            uAFN_LSB = (byte)(IMU_GCS_DATA_STATE & 0xff);
        }
        /// <summary>
        /// Copies the received header but fixes payloadlen at 83 rather than taking the payload's
        /// size, then decodes the payload.
        /// </summary>
        public GCSToIMU(QuarofenPacket quarofenPacket)
        {
            frmctrl = quarofenPacket.frmctrl;
            DstNode = quarofenPacket.DstNode;
            SrcNode = quarofenPacket.SrcNode;
            payloadlen = QUAROFEN_MSG_LENGTH;
            uAFN_MSB = quarofenPacket.uAFN_MSB;
            uAFN_LSB = quarofenPacket.uAFN_LSB;
            unpack(quarofenPacket.payload);

        }

        /// <summary>
        /// Field order here is the wire order and must stay in step with unpack and
        /// QUAROFEN_MSG_LENGTH; all multi-byte values go low byte first.
        /// </summary>
        public override QuarofenPacket pack()
        {
            // The header comes from the static constants, not from this object's header fields, so
            // a message decoded from a received packet is repacked with the default header and
            // direction.
            QuarofenPacket packet = new QuarofenPacket
            {
                frmctrl = QUAROFEN_MAG_TYPE,
                DstNode = SNode,
                SrcNode = DNode,
                payloadlen = QUAROFEN_MSG_LENGTH,
                uAFN_MSB = (byte)((IMU_GCS_DATA_STATE >> 8) & 0xff),
                uAFN_LSB = (byte)(IMU_GCS_DATA_STATE & 0xff)
            };
            packet.payload.putByte(Version[0]);
            packet.payload.putByte(Version[1]);
            packet.payload.putByte(Version[2]);
            packet.payload.putByte(Enable);
            packet.payload.putByte(type);
            /////////////////////
            packet.payload.putUnsignedLong(GUID);
            packet.payload.putUnsignedInt(TS);
            packet.payload.putByte(GyroState);
            packet.payload.putByte(AccState);
            packet.payload.putShort(gyr_x);
            packet.payload.putShort(gyr_y);
            packet.payload.putShort(gyr_z);
            packet.payload.putShort(gyr_x_Temp);
            packet.payload.putShort(gyr_y_Temp);
            packet.payload.putShort(gyr_z_Temp);
            packet.payload.putShort(acc_x);
            packet.payload.putShort(acc_y);
            packet.payload.putShort(acc_z);
            packet.payload.putShort(xImu);
            packet.payload.putShort(yImu);
            packet.payload.putShort(zImu);
            packet.payload.putShort(xGPS);
            packet.payload.putShort(yGPS);
            packet.payload.putShort(zGPS);
            packet.payload.putShort(baro);
            packet.payload.putShort(aGPS);
            packet.payload.putByte(magnic_calitype);
            packet.payload.putByte(magnic_begincalit);
            packet.payload.putByte(magnic_state);
            packet.payload.putByte(accNeedCaliFlag);             /*acc need calibration flag*/
            packet.payload.putByte(gyrNeedCaliFlag);
            packet.payload.putByte(doubleAntennaUsingFlag);
            packet.payload.putByte(GNSUsingFlag);
            packet.payload.putByte(DGNSUsingFlag);
            packet.payload.putShort(xGPS_DGNS);
            packet.payload.putShort(yGPS_DGNS);
            packet.payload.putShort(zGPS_DGNS);
            packet.payload.putByte(LidarEnableFlag);
            packet.payload.putByte(LidarStateControl);
            packet.payload.putShort(alt_lsr);
            packet.payload.putInt(baro_new);
            // res is written whole whatever its contents, which keeps the payload at exactly 83
            // bytes.
            for (int i = 0; i != 8; i++)
            {
                packet.payload.putByte(res[i]);
            }

            return packet;

        }
        public override void unpack(QuarofenPayload payload)
        {
            // The read cursor is public and shared with any earlier reader of the same payload, so
            // it is reset here; without this, decoding would start wherever the last read stopped.
            payload.resetIndex();
            Version[0] = payload.getByte();
            Version[1] = payload.getByte();
            Version[2] = payload.getByte();
            Enable = payload.getByte();
            type = payload.getByte();
            GUID = payload.getUnsignedLong();
            TS = payload.getUnsignedInt();
            /////////////////////
            GyroState = payload.getByte();
            AccState = payload.getByte();
            gyr_x = payload.getShort();
            gyr_y = payload.getShort();
            gyr_z = payload.getShort();
            gyr_x_Temp = payload.getShort();
            gyr_y_Temp = payload.getShort();
            gyr_z_Temp = payload.getShort();
            acc_x = payload.getShort();
            acc_y = payload.getShort();
            acc_z = payload.getShort();
            xImu = payload.getShort();
            yImu = payload.getShort();
            zImu = payload.getShort();
            xGPS = payload.getShort();
            yGPS = payload.getShort();
            zGPS = payload.getShort();
            baro = payload.getShort();
            aGPS = payload.getShort();
            magnic_calitype = payload.getByte();          /* magnetometer callibration type*/
            magnic_begincalit = payload.getByte();        /* begin calibration flag or finish calibration flag */
            magnic_state = payload.getByte();
            accNeedCaliFlag = payload.getByte();          /*acc need calibration flag*/
            gyrNeedCaliFlag = payload.getByte();          /*gyr need calibration flag*/
            doubleAntennaUsingFlag = payload.getByte();
            GNSUsingFlag = payload.getByte();
            DGNSUsingFlag = payload.getByte();
            xGPS_DGNS = payload.getShort();
            yGPS_DGNS = payload.getShort();
            zGPS_DGNS = payload.getShort();
            LidarEnableFlag = payload.getByte();
            LidarStateControl = payload.getByte();
            alt_lsr = payload.getShort();
            baro_new = payload.getInt();
            for (int i = 0; i != 8; i++)
            {
                res[i] = payload.getByte();
            }

        }
        /// <summary>
        /// This is an ordinary method named toString, not an override of Object.ToString, so string
        /// conversion of the object does not call it.
        /// </summary>
        public string toString()
        {
            return "QUAROFEN_MSG_IMU ";
        }
    }
}
