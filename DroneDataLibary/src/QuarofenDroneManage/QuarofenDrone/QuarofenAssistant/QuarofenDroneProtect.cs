/*
 * Serializable protection settings, each pairing a byte state with a short value. Time starts at
 * 60 and height at 5, while both state bytes start at zero. The setters store any value without
 * checks.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class QuarofenDroneProtect
    {
        private byte myProtectTimeState;
        private short myProtectTime=60;
        private byte myProtectHeightState;
        private short myProtectHeight=5;

        public byte ProtectTimeState
		{
			get
			{
				return this.myProtectTimeState;
			}

			set
			{
				this.myProtectTimeState = value;
			}
		}

        public short ProtectTime
		{
			get
			{
				return this.myProtectTime;
			}

			set
			{
				this.myProtectTime = value;
			}
		}

        public byte ProtectHeightState
		{
			get
			{
				return this.myProtectHeightState;
			}

			set
			{
				this.myProtectHeightState = value;
			}
		}

        public short ProtectHeight
		{
			get
			{
				return this.myProtectHeight;
			}

			set
			{
				this.myProtectHeight = value;
			}
		}
	}
}
