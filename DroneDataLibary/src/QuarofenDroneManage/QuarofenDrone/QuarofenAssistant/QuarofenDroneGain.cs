/*
 * Serializable aggregate of the whole gain setup: foundation and advanced gain groups plus speed
 * and attitude limits, each created with its own defaults. The two limit fields are public as well
 * as wrapped by properties, so code reaching them either way sees the same object.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class QuarofenDroneGain
	{
        private FoundationGainData myFoundationGainData = new FoundationGainData();
        private AdvancesGainData myAdvancesGainData = new AdvancesGainData();
        public SpeedLimit mySpeedLimit = new SpeedLimit();
        public AttrLimit myAttrLimit = new AttrLimit();

        public FoundationGainData foundationGainData
		{
			get
			{
				return this.myFoundationGainData;
			}

			set
			{
				this.myFoundationGainData = value;
			}
		}

        public AdvancesGainData advancesGainData
		{
			get
			{
				return this.myAdvancesGainData;
			}

			set
			{
				this.myAdvancesGainData = value;
			}
		}

        public SpeedLimit speedLimit
		{
			get
			{
				return this.mySpeedLimit;
			}

			set
			{
				this.mySpeedLimit = value;
			}
		}

        public AttrLimit attrLimit
        {
            get
            {
                return this.myAttrLimit;
            }

            set
            {
                this.myAttrLimit = value;
            }
        }
	}
}
