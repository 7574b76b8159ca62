/*
 * Serializable record of one channel's max, mid, min and current values as shorts. The defaults
 * put min, mid and max one step apart, with current at mid: 4559, 4560 and 4561. The setters do
 * not keep min at or below mid and mid at or below max.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class RcChannel
	{
        private short max = 4561;
        private short mid = 4560;
        private short min = 4559;
        private short current = 4560;

        public short Max
		{
			get
			{
				return this.max;
			}

			set
			{
				this.max = value;
			}
		}

        public short Mid
		{
			get
			{
				return this.mid;
			}

			set
			{
				this.mid = value;
			}
		}

        public short Min
		{
			get
			{
				return this.min;
			}

			set
			{
				this.min = value;
			}
		}

        public short Current
		{
			get
			{
				return this.current;
			}

			set
			{
				this.current = value;
			}
		}
	}
}
