/*
 * Lists the event codes a proxy reports: connection lifecycle, assistant IMU and APU data with
 * their ready, timeout and first-heartbeat states, Quarofen device, version, progress and config
 * results, and a connection error.
 */
using System;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.Proxy.Data;

namespace DroneDataLibary.Proxy.Event
{
    public static class ProxyEventType
    {
        public enum Type : int
        {
            /// <summary>
            /// No explicit values are given, so each member's integer is its position starting at
            /// 0. Inserting a member shifts every later code.
            /// </summary>
            EVENT_CONNECTING,
            EVENT_CONNECT,
            EVENT_DISCONNECT,
            EVENT_ASSISTANT_IMU,
            EVENT_ASSISTANT_APU1,
            EVENT_ASSISTANT_APU2,
            EVENT_ASSISTANT_APU_TIMEOUT,
            EVENT_ASSISTANT_APU_READY,
            EVENT_ASSISTANT_IMU_TIMEOUT,
            EVENT_ASSISTANT_IMU_READY,
            QUAROFEN_UPDATE_VERSION,
            QUAROFEN_STATUS_CHANGE,
            QUAROFEN_DEVICE_ONLINE,
            QUAROFEN_DEVICE_OFFLINE,
            QUAROFEN_VERSION_UPDATA,
            QUAROFEN_PROGRESS_UPDATA,
            QUAROFEN_YMODE_UPDATA,
            QUAROFEN_FIRMWARE_STATUS,
            QUAROFEN_CONFIG_READ_OK,
            QUAROFEN_CONFIG_READ_FALUT,
            QUAROFEN_CONFIG_WRITE_OK,
            EVENT_ASSISTANT_APU_HEARTBEAT_FRIST,
            EVENT_ASSISTANT_IMU_HEARTBEAT_FRIST,
            EVENT_CONERROR,
        };
    }
}
