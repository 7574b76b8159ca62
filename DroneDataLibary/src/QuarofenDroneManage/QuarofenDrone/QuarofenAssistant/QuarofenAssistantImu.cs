/*
 * Serializable container of six sensor sections, Acc, Gyr, Pos, Baro, Magnetic and Lider, under a
 * 64-bit Guid. It sits together with QuarofenDroneGyr, which stores raw integer readings and flags
 * exactly as given, with no scaling or range checks.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenAssistantImu : EventArgs
    {
        /// <summary>
        /// Zero until a caller sets it.
        /// </summary>
        private ulong guid;
        public ulong Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Sections are created eagerly, so property chains such as Acc.AccX work on a fresh
        /// object; only a setter given null breaks that.
        /// </summary>
        private QuarofenDroneAcc acc = new QuarofenDroneAcc();
        public QuarofenDroneAcc Acc
        {
            get { return acc; }
            set { acc = value; }
        }

        private QuarofenDroneGyr gyr = new QuarofenDroneGyr();
        public QuarofenDroneGyr Gyr
        {
            get { return gyr; }
            set { gyr = value; }
        }

        private QuarofenDroneInstallPosition pos = new QuarofenDroneInstallPosition();
        public QuarofenDroneInstallPosition Pos
        {
            get { return pos; }
            set { pos = value; }
        }

        private QuarofenDroneBaro baro = new QuarofenDroneBaro();
        public QuarofenDroneBaro Baro
        {
            get { return baro; }
            set { baro = value; }
        }

        private QuarofenDroneMagnetic magnetic = new QuarofenDroneMagnetic();
        public QuarofenDroneMagnetic Magnetic
        {
            get { return magnetic; }
            set { magnetic = value; }
        }

        private QuarofenDroneLider lider = new QuarofenDroneLider();
        public QuarofenDroneLider Lider
        {
            get { return lider; }
            set { lider = value; }
        }
    }

    /// <summary>
    /// Plain value holder: every setter stores its value unchanged, so any short from -32768 to
    /// 32767 is accepted for the axis, mode and temperature fields.
    /// </summary>
    [Serializable]
    public class QuarofenDroneGyr
    {
        /// <summary>
        /// The state and enable flags are bytes, 0 to 255, and nothing limits them to particular
        /// codes.
        /// </summary>
        private byte myGyrState;
        public byte GyrState
        {
            get { return myGyrState; }
            set { myGyrState = value; }
        }

        private byte myGyrable;

        public byte Gyrable
        {
            get
            {
                return myGyrable;
            }
            set
            {
                myGyrable = value;
            }
        }

        /// <summary>
        /// Per-axis readings. The class applies no unit or offset, so consumers must know the scale
        /// used by the code that fills them.
        /// </summary>
        private short myGyrX;
        public short GyrX
        {
            get { return myGyrX; }
            set { myGyrX = value; }
        }

        private short myGyrY;
        public short GyrY
        {
            get { return myGyrY; }
            set { myGyrY = value; }
        }

        private short myGyrZ;
        public short GyrZ
        {
            get { return myGyrZ; }
            set { myGyrZ = value; }
        }

        private short myGyrMode;

        public short GyrMode
        {
            get
            {
                return myGyrMode;
            }
            set
            {
                myGyrMode = value;
            }
        }

        /// <summary>
        /// One temperature value per axis, kept beside the axis readings so both are serialized
        /// together.
        /// </summary>
        private short myGyrXTemp;
        public short GyrXTemp
        {
            get { return myGyrXTemp; }
            set { myGyrXTemp = value; }
        }


        private short myGyrYTemp;
        public short GyrYTemp
        {
            get { return myGyrYTemp; }
            set { myGyrYTemp = value; }
        }

        private short myGyrZTemp;
        public short GyrZTemp
        {
            get { return myGyrZTemp; }
            set { myGyrZTemp = value; }
        }
        
    }
}
