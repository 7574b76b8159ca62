/*
 * Serializable set of three speed limits stored as shorts, starting at 7 for MaxLatVert, 4 for
 * MaxLonVert and 2 for MaxVerVert. QuarofenDroneGain holds one of these next to AttrLimit, and the
 * setters accept any short.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
	public class SpeedLimit
	{
        private short maxLatVert = 7;
        private short maxLonVert = 4;
        private short maxVerVert = 2;

        public short MaxLatVert
        {
            get
            {
                return this.maxLatVert;
            }

            set
            {
                this.maxLatVert = value;
            }
        }

        public short MaxLonVert
        {
            get
            {
                return this.maxLonVert;
            }

            set
            {
                this.maxLonVert = value;
            }
        }

        public short MaxVerVert
        {
            get
            {
                return this.maxVerVert;
            }

            set
            {
                this.maxVerVert = value;
            }
        }
	}
}
