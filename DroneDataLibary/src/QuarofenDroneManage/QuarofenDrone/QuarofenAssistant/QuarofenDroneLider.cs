/*
 * Plain property wrappers around three private fields; each setter stores its value as given, with
 * no range check, and nothing links the height to the state or control byte.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    /// <summary>
    /// Serializable holder for the unit's state, control byte and measured height.
    /// </summary>
    [Serializable]
    public class QuarofenDroneLider
    {
        private byte myLiderState;
        private byte myLiderControl;
        /// <summary>
        /// Signed 16-bit, so the height ranges from -32768 to 32767 and is returned unscaled.
        /// </summary>
        private Int16 myLiderheight;

        public Byte LiderState
        {
            get { return myLiderState; }
            set { myLiderState = value; }
        }
        public Byte LiderControl
        {
            get { return myLiderControl; }
            set { myLiderControl = value; }
        }
        public Int16 Liderheight
        {
            get { return myLiderheight; }
            set { myLiderheight = value; }
        }
    }
}
