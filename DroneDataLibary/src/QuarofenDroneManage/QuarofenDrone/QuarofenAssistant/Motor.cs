/*
 * Serializable set of four signed byte values, pitch, roll, thr and yaw, each from -128 to 127 and
 * zero by default. DRONE_USER_DEFINED holds eight of them.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class Motor
    {
        private sbyte pitch;
        private sbyte roll;
        private sbyte thr;
        private sbyte yaw;
    
        public sbyte Pitch
		{
			get
			{
				return this.pitch;
			}

			set
			{
				this.pitch = value;
			}
		}

        public sbyte Roll
		{
			get
			{
				return this.roll;
			}

			set
			{
				this.roll = value;
			}
		}

        public sbyte Thr
		{
			get
			{
				return this.thr;
			}

			set
			{
				this.thr = value;
			}
		}

        public sbyte Yaw
		{
			get
			{
				return this.yaw;
			}

			set
			{
				this.yaw = value;
			}
		}
	}
}
