/*
 * Serializable Volate settings: a current Volate reading with its byte state, CaiVolate, an
 * LEDWarning flag and two warning thresholds that default to 370 and 350.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenDroneVolate
    {
        private byte myVolateState;
        public byte VolateState
        {
            get { return myVolateState; }
            set { myVolateState = value; }
        }

        private short myVolate;
        public short Volate
        {
            get { return myVolate; }
            set { myVolate = value; }
        }

        /// <summary>
        /// The defaults keep WarningVolate1 above WarningVolate2, but the setters enforce no order,
        /// so a caller can invert them.
        /// </summary>
        private short myWarningVolate1 = 370;
        public short WarningVolate1
        {
            get { return myWarningVolate1; }
            set { myWarningVolate1 = value; }
        }

        private short myWarningVolate2 = 350;
        public short WarningVolate2
        {
            get { return myWarningVolate2; }
            set { myWarningVolate2 = value; }
        }

        /// <summary>
        /// Starts at zero like Volate, with no link between the two here.
        /// </summary>
        private short myCaiVolate;
        public short CaiVolate
        {
            get { return myCaiVolate; }
            set { myCaiVolate = value; }
        }

        private byte myLEDWarning;
        public byte LEDWarning
        {
            get { return myLEDWarning; }
            set { myLEDWarning = value; }
        }
    }
}
