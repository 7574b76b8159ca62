/*
 * Serializable pair of pitch and roll limits stored as shorts, both 12 until set. The setters
 * accept any short without a range check.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class AttrLimit
	{
        private short pitchLimit = 12;
        private short rollLimit = 12;

        public short PitchLimit
        {
            get
            {
                return this.pitchLimit;
            }

            set
            {
                this.pitchLimit = value;
            }
        }

        public short RollLimit
        {
            get
            {
                return this.rollLimit;
            }

            set
            {
                this.rollLimit = value;
            }
        }
	}
}
