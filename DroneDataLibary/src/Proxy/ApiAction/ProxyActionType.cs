using System;
using DroneDataLibary.Proxy.ApiAction;
namespace DroneDataLibary.Proxy.ApiAction
{
    /// <summary>
    /// Action codes sent through executeAction. Only the three upload codes are handled by the
    /// Quarofen manager.
    /// </summary>
    public static class ProxyActionType
    {
        /// <summary>
        /// Values follow declaration order, so inserting a member shifts every later number.
        /// </summary>
        public enum Type : int
        {
            ACTION_CONNECT,
            ACTION_DISCONNECT,
            ACTION_ISCONNECTED,
            ACTION_APU_UP1,
            ACTION_APU_UP2,
            ACTION_IMU_UP,
            ACTION_APU_HEARTBEAT,
            ACTION_IMU_HEARTBEAT,
            ACTION_CONFIG_WRITE,
            ACTION_CONFIG_READ,
            ACTION_CONFIG_DEFAULT,
            ACTION_UPDATA_ALLCONTROL,
            ACTION_UPDATA_UPGRADE_PROCESSCONTROL,
            ACTION_UPDATA_DEVNUM,
            ACTION_UPDATA_SELECTVERSION,
            ACTION_UPDATA_DISPOSE,
            ACTION_UPDATA_FILE_UPDATE,
        };
    }
}
