/*
 * Serializable data holders. One groups eight per-channel SerCali records with three byte-sized
 * settings. The other is one channel's record of minimum, middle and maximum 16-bit values plus
 * two bytes.
 */
using System;
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenDroneSerCali
    {
        /// <summary>
        /// Each channel starts with its own SerCali instance, so a Ch property returns null only if
        /// a caller has assigned null. Every value inside starts at zero.
        /// </summary>
        private SerCali ch1 = new SerCali();
        private SerCali ch2 = new SerCali();
        private SerCali ch3 = new SerCali();
        private SerCali ch4 = new SerCali();
        private SerCali ch5 = new SerCali();
        private SerCali ch6 = new SerCali();
        private SerCali ch7 = new SerCali();
        private SerCali ch8 = new SerCali();

        /// <summary>
        /// The byte settings default to 0 until set and can hold 0 to 255.
        /// </summary>
        private byte myFreType;
        private byte mySerLonRang;
        private byte mySerLatRang;
        /// <summary>
        /// A Ch setter replaces the whole record, so changes made through an instance read earlier
        /// no longer reach this object.
        /// </summary>
        public SerCali Ch1
        {
            get { return ch1; }
            set { ch1 = value; }
        }
        public SerCali Ch2
        {
            get { return ch2; }
            set { ch2 = value; }
        }
        public SerCali Ch3
        {
            get { return ch3; }
            set { ch3 = value; }
        }
        public SerCali Ch4
        {
            get { return ch4; }
            set { ch4 = value; }
        }
        public SerCali Ch5
        {
            get { return ch5; }
            set { ch5 = value; }
        }
        public SerCali Ch6
        {
            get { return ch6; }
            set { ch6 = value; }
        }
        public SerCali Ch7
        {
            get { return ch7; }
            set { ch7 = value; }
        }
        public SerCali Ch8
        {
            get { return ch8; }
            set { ch8 = value; }
        }
        public Byte FreType
        {
            get { return myFreType; }
            set { myFreType = value; }
        }
        public Byte SerLonRang
        {
            get { return mySerLonRang; }
            set { mySerLonRang = value; }
        }
        public Byte SerLatRang
        {
            get { return mySerLatRang; }
            set { mySerLatRang = value; }
        }

    }

    [Serializable]
    public class SerCali
    {
        /// <summary>
        /// Each bound is a signed 16-bit value from -32768 to 32767. The setters store any value as
        /// given, and min, mid and max are independent fields.
        /// </summary>
        private Int16 min;
        private Int16 mid;
        private Int16 max;
        private byte type;
        private byte rev;

        public Int16 Mid
        {
            get { return mid; }
            set { mid = value; }
        }
        public Int16 Max
        {
            get { return max; }
            set { max = value; }
        }
        public Int16 Min
        {
            get { return min; }
            set { min = value; }
        }
        public byte Type
        {
            get { return type; }
            set { type = value; }
        }
        public byte Rev
        {
            get { return rev; }
            set { rev = value; }
        }
    }
}
