/*
 * Serializable table of eight Motor entries exposed as m1 through m8; QuarofenDroneType holds one
 * as UserDefinedData. Every entry starts as a new Motor with all values zero. The setters store
 * the given object by reference, so assigning one instance to two slots makes them share it.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class DRONE_USER_DEFINED
    {
        private Motor M1 = new Motor();
        private Motor M2 = new Motor();
        private Motor M3 = new Motor();
        private Motor M4 = new Motor();
        private Motor M5 = new Motor();
        private Motor M6 = new Motor();
        private Motor M7 = new Motor();
        private Motor M8 = new Motor();

        public Motor m1
		{
			get
			{
				return this.M1;
			}

			set
			{
				this.M1 = value;
			}
		}

        public Motor m2
		{
			get
			{
				return this.M2;
			}

			set
			{
				this.M2 = value;
			}
		}

        public Motor m3
		{
			get
			{
				return this.M3;
			}

			set
			{
				this.M3 = value;
			}
		}

        public Motor m4
		{
			get
			{
				return this.M4;
			}

			set
			{
				this.M4 = value;
			}
		}

        public Motor m5
		{
			get
			{
				return this.M5;
			}

			set
			{
				this.M5 = value;
			}
		}

        public Motor m6
		{
			get
			{
				return this.M6;
			}

			set
			{
				this.M6 = value;
			}
		}

        public Motor m7
		{
			get
			{
				return this.M7;
			}

			set
			{
				this.M7 = value;
			}
		}

        public Motor m8
		{
			get
			{
				return this.M8;
			}

			set
			{
				this.M8 = value;
			}
		}
	}
}
