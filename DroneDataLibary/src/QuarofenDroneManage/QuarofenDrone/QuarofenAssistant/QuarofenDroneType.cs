/*
 * Serializable description of the airframe: an int type code, a byte subtype, a byte engine test
 * state and the eight-motor user-defined table. The constants give copter codes 0 to 9 and swash
 * codes 0 to 6, and the DroneType enum names the two families. The droneType setter stores any int
 * without checking it against either list.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    /// <summary>
    /// The copter and swash constants overlap in value. For example, 1 is both QUAROFEN_COPTER_X4 and
    /// QUAROFEN_SWASH_H4, so a number has meaning only together with the DroneType family.
    /// </summary>
    [Serializable]
	public class QuarofenDroneType
	{
        public const int QUAROFEN_COPTER_I4 = 0;
        public const int QUAROFEN_COPTER_X4 = 1;
        public const int QUAROFEN_COPTER_I6 = 2;
        public const int QUAROFEN_COPTER_V6 = 3;
        public const int QUAROFEN_COPTER_IY6 = 4;
        public const int QUAROFEN_COPTER_Y6 = 5;
        public const int QUAROFEN_COPTER_X4_8 = 6;
        public const int QUAROFEN_COPTER_I8 = 7;
        public const int QUAROFEN_COPTER_V8 = 8;
        public const int QUAROFEN_COPTER_USER_DEFINED = 9;

        public const int QUAROFEN_SWASH_H1 = 0;
        public const int QUAROFEN_SWASH_H4 = 1;
        public const int QUAROFEN_SWASH_HE3 = 2;
        public const int QUAROFEN_SWASH_HR3 = 3;
        public const int QUAROFEN_SWASH_H3 = 4;
        public const int QUAROFEN_SWASH_H140 = 5;
        public const int QUAROFEN_SWASH_USER_DEFINED = 6;

        private int myDroneType;
        private byte mySubDroneType;
        private byte myEngineTestState;
        /// <summary>
        /// Created with the object, so UserDefinedData is never null unless a caller sets it so.
        /// </summary>
        private DRONE_USER_DEFINED userDefinedData = new DRONE_USER_DEFINED();

        /// <summary>
        /// No field here stores this enum, so nothing in this class records which family droneType
        /// belongs to.
        /// </summary>
        public enum DroneType
        {
            COPTER, SWASH
        } 

        public int droneType
		{
			get
			{
				return this.myDroneType;
			}

			set
			{
				this.myDroneType = value;
			}
		}

        public byte subDroneType
		{
			get
			{
				return this.mySubDroneType;
			}

			set
			{
				this.mySubDroneType = value;
			}
		}

        public byte EngineTestState
		{
			get
			{
				return this.myEngineTestState;
			}

			set
			{
				this.myEngineTestState = value;
			}
		}

        public DRONE_USER_DEFINED UserDefinedData
		{
			get
			{
				return this.userDefinedData;
			}

			set
			{
				this.userDefinedData = value;
			}
		}
	}
}
