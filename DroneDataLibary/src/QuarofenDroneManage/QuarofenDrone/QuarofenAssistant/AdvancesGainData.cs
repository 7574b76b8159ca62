/*
 * Serializable holder for four Gain sets, Stick, Rotate, Vel and Lp, each created with Gain's
 * defaults. The setters store the given Gain object by reference instead of copying its values.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class AdvancesGainData
	{
        private Gain myStick = new Gain();
        private Gain myRotate = new Gain();
        private Gain myVel = new Gain();
        private Gain myLp = new Gain();

        public Gain Stick
		{
			get
			{
				return this.myStick;
			}

			set
			{
				this.myStick = value;
			}
		}

        public Gain Rotate
		{
			get
			{
				return this.myRotate;
			}

			set
			{
				this.myRotate = value;
			}
		}

        public Gain Vel
		{
			get
			{
				return this.myVel;
			}

			set
			{
				this.myVel = value;
			}
		}

        public Gain Lp
		{
			get
			{
				return this.myLp;
			}

			set
			{
				this.myLp = value;
			}
		}
	}
}
