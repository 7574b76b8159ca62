/*
 * Wire-level codes for Quarofen frames. They cover the frame kind stored in frmctrl, the one-byte
 * node addresses used as source and destination, and the 16-bit function codes. Messages cast
 * these values to byte or ushort when they build headers, and send each function code as separate
 * MSB and LSB bytes. Data codes and command codes are kept in separate enums.
 */
namespace PhysicalInterface.Message.QuarofenMessage
{
    public static class QuarofenMessageUtil
    {
        public enum QuarofenMessageType : byte
        {
            data = 0x00,
            cmd = 0x01
        }

        /// <summary>
        /// Each value fits in one byte, since a node address takes a single header byte.
        /// </summary>
        public enum QuarofenNode : byte
        {
            APU = 0x01,
            IMU = 0x02,
            GCS = 0x05,
            IMU2 = 0x82,         // 增加第二个IMU的控制
            GPS = 0x04,
            MAGAL = 0xa0,
            LED = 0x93,
            DGPS = 0xA1,
            DGPS_G = 0xA2,
            DGPS_H = 0xA3,
            DATALINK = 0xA4,
            PWR = 0x0E,
            DGNS_A = 0xA6,
            FM_03_A = 0xA8
        }

        /// <summary>
        /// Function codes for data frames; for example 0x3003 is sent as MSB 0x30 and LSB 0x03.
        /// </summary>
        public enum QuarofenDataAction : ushort
        {
            IMU_GCS_DATA_STATE = 0x2102,
            APU_GCS_DATA_STATE1 = 0x3003,
            APU_GCS_DATA_STATE2 = 0x3004,
            APU_GCS_DATA_CHANNEL = 0x3005,
            AFN_UPGRADE_ASK = 0x8407, // 升级请求
            AFN_UPGRADE_ANS = 0x8408, // 升级应答
            SEND_RESP_YMODEM_1PCS = 0x5562, // 发送一个YMODEM包
            SEND_YMODEM_5PCS_0 = 0x5563, // 发送五个YMODEM包，包序0
            SEND_YMODEM_5PCS_1 = 0x5564, // 发送五个YMODEM包，包序1
            SEND_YMODEM_5PCS_2 = 0x5565, // 发送五个YMODEM包，包序2
            SEND_YMODEM_5PCS_3 = 0x5566, // 发送五个YMODEM包，包序3
            SEND_YMODEM_5PCS_4 = 0x5567, // 发送五个YMODEM包，包序4
            RESP_POOL_DEVICE_INFO = 0x5556 // 下发光纤池指令
        }

        /// <summary>
        /// Function codes for command frames. They are used together with QuarofenMessageType.cmd
        /// in frmctrl.
        /// </summary>
        public enum QuarofenCmdAction : ushort
        {
            /// <summary>
            /// GCSToIMUASK splits this value into uAFN bytes 0x20 and 0x02.
            /// </summary>
            IMU_GCS_DATA_ASK = 0x2002,
            APU_GCS_DATA_ASK = 0x3001,
            SEND_POOL_DEVICE_INFO = 0x5555
        }
    }
}
