/*
 * Plain serializable holders for sensor mounting data and engine values, with no logic beyond get
 * and set. QuarofenDroneInstallPosition groups one ImuPosition and one GpsPosition, both created
 * with the object, so its getters return a usable instance unless a setter has replaced it.
 * GpsPosition keeps two offset sets, a plain X/Y/Z/A set and a D-prefixed X/Y/Z set, plus three
 * single-byte flags. QuarofenDroneEng pairs a byte gain with an Int16 rpm.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class ImuPosition
    {
        /// <summary>
        /// Offsets are Int16, so each axis holds -32768..32767; any scale or unit is decided by
        /// whoever fills them.
        /// </summary>
        private Int16 xPoint;
        private Int16 yPoint;
        private Int16 zPoint;

        public Int16 XPoint
        {
            get { return xPoint; }
            set { xPoint = value; }
        }

        public Int16 YPoint
        {
            get { return yPoint; }
            set { yPoint = value; }
        }

        public Int16 ZPoint
        {
            get { return zPoint; }
            set { zPoint = value; }
        }
    }

    [Serializable]
    public class GpsPosition
    {
        private Int16 xPoint;
        private Int16 yPoint;
        private Int16 zPoint;
        private Int16 aPoint;
        /// <summary>
        /// Each flag is a single byte; the class gives no meaning to its value and stores whatever
        /// is set.
        /// </summary>
        private Byte DGNSAntennaUsingFlag;
        private Byte GNSUsingFlag;
        private Byte DGNSUsingFlag;
        /// <summary>
        /// A second offset set, exposed as DXPoint, DYPoint and DZPoint; unlike the first set it
        /// has no A component.
        /// </summary>
        private Int16 D_xPoint;
        private Int16 D_yPoint;
        private Int16 D_zPoint;


        public Int16 XPoint
        {
            get { return xPoint; }
            set { xPoint = value; }
        }

        public Int16 YPoint
        {
            get { return yPoint; }
            set { yPoint = value; }
        }

        public Int16 ZPoint
        {
            get { return zPoint; }
            set { zPoint = value; }
        }

        public Int16 APoint
        {
            get { return aPoint; }
            set { aPoint = value; }
        }

        public Int16 DXPoint
        {
            get { return D_xPoint; }
            set { D_xPoint = value; }
        }

        public Int16 DYPoint
        {
            get { return D_yPoint; }
            set { D_yPoint = value; }
        }

        public Int16 DZPoint
        {
            get { return D_zPoint; }
            set { D_zPoint = value; }
        }


        /// <summary>
        /// The property names add _Flag because the backing fields already use the plain names, and
        /// one class cannot reuse a member name.
        /// </summary>
        public Byte GNSUsing_Flag
        {
            get { return GNSUsingFlag; }
            set { GNSUsingFlag = value; }
        }
        public Byte DGNSUsing_Flag
        {
            get { return DGNSUsingFlag; }
            set { DGNSUsingFlag = value; }
        }

        public Byte DGNSAntennaUsing_Flag
        {
            get { return DGNSAntennaUsingFlag; }
            set { DGNSAntennaUsingFlag = value; }
        }
    }

    /// <summary>
    /// imu安装位置信息
    /// </summary>
    [Serializable]
    public class QuarofenDroneInstallPosition
    {
        /// <summary>
        /// Both parts are created with the object, so callers can set nested offsets directly
        /// without allocating them first.
        /// </summary>
        ImuPosition myImuPosition = new ImuPosition();
        GpsPosition myGpsPosition = new GpsPosition();

        public QuarofenDroneInstallPosition()
        { }

        public ImuPosition ImuPosition
        {
            get
            {
                return myImuPosition;
            }
            set
            {
                myImuPosition = value;
            }
        }

        public GpsPosition GpsPosition
        {
            get
            {
                return myGpsPosition;
            }
            set
            {
                myGpsPosition = value;
            }
        }
    }



    /// <summary>
    /// APU发动机数据
    /// </summary>
    [Serializable]
    public class QuarofenDroneEng
    {
        /// <summary>
        /// A byte gain covers 0..255, and an Int16 rpm tops out at 32767.
        /// </summary>
        private Byte myEngGain;
        private Int16 myRpm;

        public Byte EngGain
        {
            get
            {
                return myEngGain;
            }
            set
            {
                myEngGain = value;
            }
        }
        public Int16 Rpm
        {
            get
            {
                return myRpm;
            }
            set
            {
                myRpm = value;
            }
        }
        
    }
}
