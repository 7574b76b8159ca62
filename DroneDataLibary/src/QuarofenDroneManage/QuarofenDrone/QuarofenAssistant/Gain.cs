/*
 * Serializable set of four per-axis values, pitch, roll, yaw and vert, stored as shorts and all
 * starting at 100. The foundation and advanced gain groups are built from it. The setters store
 * any short, negatives included.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class Gain
	{
        private short pitch = 100;
        private short roll = 100;
        private short yaw = 100;
        private short vert = 100;

        public short Pitch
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

        public short Roll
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

        public short Yaw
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

        public short Vert
        {
            get
            {
                return this.vert;
            }

            set
            {
                this.vert = value;
            }
        }
	}
}
