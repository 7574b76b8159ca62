/*
 * Serializable holder of Acc readings: three signed 16-bit axes plus a byte state, a short mode
 * and a byte enable flag, all stored exactly as set.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenDroneAcc
    {
        /// <summary>
        /// Each axis accepts -32768 to 32767, with no scaling applied here.
        /// </summary>
        private short myAccX;
        public short AccX
        {
            get { return myAccX; }
            set { myAccX = value; }
        }

        private short myAccY;
        public short AccY
        {
            get { return myAccY; }
            set { myAccY = value; }
        }

        private short myAccZ;
        public short AccZ
        {
            get { return myAccZ; }
            set { myAccZ = value; }
        }

        private byte myAccState;
        public byte AccState
        {
            get { return myAccState; }
            set { myAccState = value; }
        }

        /// <summary>
        /// Mode is a short, but state and enable are bytes limited to 0 to 255.
        /// </summary>
        private short myAccMode;

        public short AccMode
        {
            get { return myAccMode; }
            set { myAccMode = value; }
        }

        private byte myAccable;

        public byte Accable
        {
            get
            {
                return myAccable;
            }
            set
            {
                myAccable = value;
            }
        }

    }

   
    
}
