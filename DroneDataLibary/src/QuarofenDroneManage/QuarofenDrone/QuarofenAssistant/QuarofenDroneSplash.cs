/*
 * Serializable Splash settings whose fields start at non-zero defaults: SplashSpeed 1, LandWidth
 * 3, VelMaxColum 6, VelMaxRow 3 and a preset FlowmeterType. Flowmeter and PumpEleState start at
 * zero.
 */
using System;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    [Serializable]
    public class QuarofenDroneSplash
    {
        /// <summary>
        /// 喷头扩散速度
        /// </summary>
        private float mySplashSpeed = 1;
        /// <summary>
        /// Setters take any float, including zero, negative values or NaN; nothing here checks the
        /// range.
        /// </summary>
        public float SplashSpeed
        {
            get { return mySplashSpeed; }
            set { mySplashSpeed = value; }
        }

        /// <summary>
        /// 幅宽设置
        /// </summary>
        private float myLandWidth = 3;
        public float LandWidth
        {
            get { return myLandWidth; }
            set { myLandWidth = value; }
        }

        /// <summary>
        /// 最大流速设计
        /// </summary>
        private float myVelMaxColum = 6;
        /// <summary>
        /// VelMaxColum defaults to twice VelMaxRow, but no rule keeps that ratio.
        /// </summary>
        public float VelMaxColum
        {
            get { return myVelMaxColum; }
            set { myVelMaxColum = value; }
        }

        /// <summary>
        /// 流速/行距
        /// </summary>
        private float myVelMaxRow = 3;
        public float VelMaxRow
        {
            get { return myVelMaxRow; }
            set { myVelMaxRow = value; }
        }

        /// <summary>
        /// Byte flags with no default, so both read 0 until assigned.
        /// </summary>
        private byte myFlowmeter;
        public byte Flowmeter
        {
            get { return myFlowmeter; }
            set { myFlowmeter = value; }
        }

        private byte myPumpEleState;
        public byte PumpEleState
        {
            get { return myPumpEleState; }
            set { myPumpEleState = value; }
        }

        //流量计型号
        private short myFlowmeterType = 0x0820;

        /// <summary>
        /// The preset applies only to objects created fresh. A deserialized object carries whatever
        /// value was serialized.
        /// </summary>
        public short FlowmeterType
        {
            get
            {
                return myFlowmeterType;
            }
            set
            {
                myFlowmeterType = value;
            }
        }
    }
}
