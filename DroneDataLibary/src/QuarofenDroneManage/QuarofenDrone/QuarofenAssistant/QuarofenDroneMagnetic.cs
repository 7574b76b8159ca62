/*
 * Serializable holder for three byte values, type, begin and state, all zero by default. The
 * setters store any byte, leaving their meaning to the code that reads them.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class QuarofenDroneMagnetic
	{
        private byte myMagneticType;
        private byte myMagneticBegin;
        private byte myMagneticState;

        public byte MagneticType
		{
			get
			{
				return this.myMagneticType;
			}

			set
			{
				this.myMagneticType = value;
			}
		}

        public byte MagneticBegin
		{
			get
			{
				return this.myMagneticBegin;
			}

			set
			{
				this.myMagneticBegin = value;
			}
		}

        public byte MagneticState
		{
			get
			{
				return this.myMagneticState;
			}

			set
			{
				this.myMagneticState = value;
			}
		}
	}
}
