/*
 * Wraps a selector for one of three assistant data blocks, IMU or either APU block, in a mutable
 * object that is passed to getAttribute lookups.
 */
using System;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;

namespace DroneDataLibary.Proxy.Data
{
    public class ProxyDataType
    {
        public enum Type : int
        {
            /// <summary>
            /// Values are pinned to 0, 1 and 2, so their integer codes stay stable if members are
            /// reordered.
            /// </summary>
            DATA_ASSISTANT_IMU = 0,
            DATA_ASSISTANT_APU1 = 1,
            DATA_ASSISTANT_APU2 = 2,
        };
        private ProxyDataType.Type myType;
        public ProxyDataType(ProxyDataType.Type tp)
        {
            type = tp;
        }

        public ProxyDataType.Type type
        {
            get { return myType; }
            set { myType = value; }
        }
    }
}
