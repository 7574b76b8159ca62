/*
 * Serializable group of three Gain sets, Base, Att and Stab, each starting with Gain's defaults.
 * It is the foundation part of QuarofenDroneGain.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class FoundationGainData
	{
        private Gain myBase = new Gain();
        private Gain myAtt = new Gain();
        private Gain myStab = new Gain();
	
        public Gain Base
		{
			get
			{
				return this.myBase;
			}

			set
			{
				this.myBase = value;
			}
		}

        public Gain Att
		{
			get
			{
				return this.myAtt;
			}

			set
			{
				this.myAtt = value;
			}
		}

        public Gain Stab
		{
			get
			{
				return this.myStab;
			}

			set
			{
				this.myStab = value;
			}
		}
	}
}
