/*
 * Serializable container of nine setting sections keyed by a 64-bit Guid. It derives from
 * EventArgs, so it can be passed as an event argument.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenAssistantApu2 : EventArgs
    {
        /// <summary>
        /// Zero until set; nothing here assigns it.
        /// </summary>
        private ulong guid;
        public ulong Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Each section is created with its own defaults. A fresh container therefore starts from
        /// values such as SplashSpeed 1, LandWidth 3 and VelMaxColum 6, not from zeros.
        /// </summary>
        private QuarofenDroneSplash splash = new QuarofenDroneSplash();
        public QuarofenDroneSplash Splash
        {
            get { return splash; }
            set { splash = value; }
        }

        private QuarofenDroneProtect protect = new QuarofenDroneProtect();
        public QuarofenDroneProtect Protect
        {
            get { return protect; }
            set { protect = value; }
        }

        private QuarofenDroneLimit limit = new QuarofenDroneLimit();
        public QuarofenDroneLimit Limit
        {
            get { return limit; }
            set { limit = value; }
        }

        /// <summary>
        /// Starts with the Volate defaults, WarningVolate1 at 370 and WarningVolate2 at 350.
        /// </summary>
        private QuarofenDroneVolate volate = new QuarofenDroneVolate();
        public QuarofenDroneVolate Volate
        {
            get { return volate; }
            set { volate = value; }
        }

        private QuarofenDroneLance lance = new QuarofenDroneLance();
        public QuarofenDroneLance Lance
        {
            get { return lance; }
            set { lance = value; }
        }

        private QuarofenDroneEngin engin = new QuarofenDroneEngin();
        public QuarofenDroneEngin Engin
        {
            get { return engin; }
            set { engin = value; }
        }

        private QuarofenDroneEle ele = new QuarofenDroneEle();
        public QuarofenDroneEle Ele
        {
            get { return ele; }
            set { ele = value; }
        }

        private QuarofenDroneEng eng = new QuarofenDroneEng();
        public QuarofenDroneEng Eng
        {
            get { return eng; }
            set { eng = value; }
        }

        /// <summary>
        /// Setters accept null, after which readers of that section must handle a missing value.
        /// BinaryFormatter writes every section, so each section type must be serializable.
        /// </summary>
        private QuarofenDroneSerCali serCali = new QuarofenDroneSerCali();
        public QuarofenDroneSerCali SerCali
        {
            get { return serCali; }
            set { serCali = value; }
        }
    
    }
}
