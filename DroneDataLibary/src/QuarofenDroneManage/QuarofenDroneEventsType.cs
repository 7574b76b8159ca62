/*
 * Adds this drone family's event names to the inherited ones, so one string switch, as in
 * QuarofenDroneProxyImp, can test both sets. It adds no fields and only fills the inherited Type
 * and Data.
 */
using System;
using System.Collections.Generic;
using DroneDataLibary.DroneManage;

namespace DroneDataLibary.QuarofenDroneManage
{
    public class QuarofenDroneEventsType : DroneEventsType
    {
        public const string QUAROFEN_HEARTBEAT_CONNECTING = "quarofen_heartbeat_connecting";

        /// <summary>
        /// Values must stay unique across this class and its base, because a switch that used two
        /// equal strings as case labels would not compile.
        /// </summary>
        public const string QUAROFEN_ASSISTANT_IMU = "quarofen_assistant_imu";
        public const string QUAROFEN_ASSISTANT_IMU_TIMEOUT = "quarofen_assistant_imu_timeout";
        public const string QUAROFEN_ASSISTANT_IMU_READY = "quarofen_assistant_imu_ready";
        
        public const string QUAROFEN_ASSISTANT_APU1 = "quarofen_assistant_apu1";
        public const string QUAROFEN_ASSISTANT_APU2 = "quarofen_assistant_apu2";
        public const string QUAROFEN_ASSISTANT_APU_CHANNEL = "quarofen_assistant_apu_channel";
        public const string QUAROFEN_ASSISTANT_APU_TIMEOUT = "quarofen_assistant_apu_timeout";
        /// <summary>
        /// Code that matches the raw string must use the value shown here, which differs from the
        /// constant's name.
        /// </summary>
        public const string QUAROFEN_ASSISTANT_APU_READY = "quarofen_assistant_apu1_ready";

        public const string QUAROFEN_ASSISTANT_APU_HEARTBEAT_FRIST= "quarofen_assistant_apu_heartbeat_frist";
        public const string QUAROFEN_ASSISTANT_IMU_HEARTBEAT_FRIST = "quarofen_assistant_imu_heartbeat_frist";

        public const string QUAROFEN_ASSISTANT_CONFIG_WRITE_OK = "quarofen_assistant_config_write_ok";
        public const string QUAROFEN_ASSISTANT_CONFIG_WRITE_FAULT = "quarofen_assistant_config_write_fault";
        public const string QUAROFEN_ASSISTANT_CONFIG_READ_OK = "quarofen_assistant_config_read_ok";
        public const string QUAROFEN_ASSISTANT_CONFIG_READ_FAULT = "quarofen_assistant_config_read_fault";
        /// <summary>
        /// From here down, QuarofenDroneProxyImp passes the event's Data list on. The heartbeat and
        /// config names above carry none.
        /// </summary>
        public const string QUAROFEN_UPDATE_VERSION = "quarofen_update_version";
        public const string QUAROFEN_STATUS_CHANGE = "quarofen_status_change";
        public const string QUAROFEN_DEVICE_ONLINE = "quarofen_device_online";
        public const string QUAROFEN_DEVICE_OFFLINE = "quarofen_device_offline";
        public const string QUAROFEN_VERSION_UPDATA = "quarofen_version_updata";
        public const string QUAROFEN_PROGRESS_UPDATA = "quarofen_progress_updata";
        public const string QUAROFEN_YMODE_UPDATA = "quarofen_ymode_updata";
        public const string QUAROFEN_FIRMWARE_STATUS = "quarofen_firmware_status";

        /// <summary>
        /// Leaves Type and Data null.
        /// </summary>
        public QuarofenDroneEventsType()
        { }

        public QuarofenDroneEventsType(string type):base(type)
        {

        }
        /// <summary>
        /// Sets the same inherited Type as the one-argument constructor, plus Data, which is shared
        /// by reference and not copied.
        /// </summary>
        public QuarofenDroneEventsType(string type, List<object> data)
        {
            this.Type = type;
            this.Data = data;
        }
    }
}
