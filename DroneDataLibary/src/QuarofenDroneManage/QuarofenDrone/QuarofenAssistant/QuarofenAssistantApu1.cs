/*
 * Serializable container grouping the Gain, Type and Rc sections under a 64-bit Guid.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenAssistantApu1:EventArgs
    {
        private ulong guid;
        public ulong Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Sections are created up front, so a fresh object never exposes null unless a setter
        /// assigns it. BinaryFormatter serializes them together with the container.
        /// </summary>
        private QuarofenDroneGain gain = new QuarofenDroneGain();
        public QuarofenDroneGain Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        private QuarofenDroneType type = new QuarofenDroneType();
        public QuarofenDroneType Type
        {
            get { return type; }
            set { type = value; }
        }

        private QuarofenDroneRcCali rc = new QuarofenDroneRcCali();
        public QuarofenDroneRcCali Rc
        {
            get { return rc; }
            set { rc = value; }
        }


    }
    
}
