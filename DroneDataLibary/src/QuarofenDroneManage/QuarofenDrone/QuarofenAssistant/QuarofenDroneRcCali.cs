/*
 * Holds remote-control calibration data for twelve channels, CH1 to CH12, with one RcChannel
 * object for each channel. It also declares an internal container that groups this calibration
 * with other Quarofen assistant settings types. Each channel field starts as its own new
 * RcChannel, so a freshly made calibration object has twelve separate non-null channels. The
 * setters store the given object as it is and make no copy.
 */
using System;
using AssistantManager;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant{
    /// <summary>
    /// The attribute allows the object and its twelve channels to be serialized as one unit, which
    /// only works if RcChannel can be serialized too.
    /// </summary>
    [Serializable]
    public class QuarofenDroneRcCali {
        /// <summary>
        /// Each channel gets its own instance, so a change to one channel does not affect another
        /// unless the same object is assigned to two properties.
        /// </summary>
        private RcChannel ch1 = new RcChannel();
        public RcChannel CH1 {
            get {
                return ch1;
            }
            set {
                // A null value is stored as given, and later reads of CH1 then return null; no
                // setter in this class checks its value.
                ch1 = value;
            }
        }
        private RcChannel ch2 = new RcChannel();
        public RcChannel CH2 {
            get {
                return ch2;
            }
            set {
                ch2 = value;
            }
        }
        private RcChannel ch3 = new RcChannel();
        public RcChannel CH3 {
            get {
                return ch3;
            }
            set {
                ch3 = value;
            }
        }
        private RcChannel ch4 = new RcChannel();
        public RcChannel CH4 {
            get {
                return ch4;
            }
            set {
                ch4 = value;
            }
        }
        private RcChannel ch5 = new RcChannel();
        public RcChannel CH5 {
            get {
                return ch5;
            }
            set {
                ch5 = value;
            }
        }
        private RcChannel ch6 = new RcChannel();
        public RcChannel CH6 {
            get {
                return ch6;
            }
            set {
                ch6 = value;
            }
        }
        private RcChannel ch7 = new RcChannel();
        public RcChannel CH7 {
            get {
                return ch7;
            }
            set {
                ch7 = value;
            }
        }
        private RcChannel ch8 = new RcChannel();
        public RcChannel CH8 {
            get {
                return ch8;
            }
            set {
                ch8 = value;
            }
        }
        private RcChannel ch9 = new RcChannel();
        public RcChannel CH9 {
            get {
                return ch9;
            }
            set {
                ch9 = value;
            }
        }
        private RcChannel ch10 = new RcChannel();
        public RcChannel CH10 {
            get {
                return ch10;
            }
            set {
                ch10 = value;
            }
        }
        private RcChannel ch11 = new RcChannel();
        public RcChannel CH11 {
            get {
                return ch11;
            }
            set {
                ch11 = value;
            }
        }
        private RcChannel ch12 = new RcChannel();
        public RcChannel CH12 {
            get {
                return ch12;
            }
            set {
                ch12 = value;
            }
        }
    }
    /// <summary>
    /// It has no access modifier, so it is internal to this assembly. Its fields have no
    /// initializers and stay null until they are assigned.
    /// </summary>
    class QuarofenAssistantManage {
        private QuarofenDroneSerCali serCali;
        private QuarofenDroneType type;
        private QuarofenDroneInstallPosition position;
        private QuarofenDroneGain gain;
        /// <summary>
        /// This is the only field whose type, the calibration class above, is defined in this file.
        /// </summary>
        private QuarofenDroneRcCali rcCali;
        private QuarofenDroneEng eng;
        private QuarofenDroneAcc acc;
        private QuarofenDroneGyr gyr;
        private QuarofenDroneSplash splash;
    }
}
