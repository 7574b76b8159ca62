/*
 * Serializable holder for a single 16-bit value, exposed through a plain get/set property.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenDroneEngin
    {
        private Int16 myEngainValue;

        public Int16 EngainValue
        {
            get { return myEngainValue; }
            set { myEngainValue = value; }
        }

    }
}
