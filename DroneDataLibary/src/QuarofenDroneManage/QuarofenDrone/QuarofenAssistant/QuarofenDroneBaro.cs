/*
 * Serializable holder for two height values, one 16-bit and one 32-bit, each exposed through a
 * plain get/set property.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenDroneBaro
    {
        private Int16 height;
        private Int32 height_new;
        public Int16 Height
        {
            get { return height; }
            set { height = value; }
        }
        public Int32 Height_new
        {
            get { return height_new; }
            set { height_new = value; }
        }
    }
}
