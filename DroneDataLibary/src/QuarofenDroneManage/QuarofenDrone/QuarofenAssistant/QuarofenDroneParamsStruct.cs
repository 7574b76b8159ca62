/*
 * Holds two serializable settings objects. QuarofenDroneLimit has switches and values for the
 * height and length limits, and QuarofenDroneEle has a protection voltage and a per-cell
 * protection switch. The properties store whatever is assigned, with no range or step checks.
 */
using System;
using DroneDataLibary.General;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    #region 限高限远结构体
    /// <summary>
    /// Finix高度限制
    /// </summary>
    [Serializable]
    public class QuarofenDroneLimit
    {
        /// <summary>
        /// 获取或设置是否启用限高，为1时开启限高器，为0时关闭限高器。
        /// </summary>
        public byte LimitHeightState
        {
            get { return myLimitHeightState; }
            set { myLimitHeightState = value; }
        }
        /// <summary>
        /// 获取或设置限高的高度，范围（5～120m，步进10m）
        /// </summary>
        public short LimitHeight
        {
            get { return myLimitHeight; }
            set { myLimitHeight = value; }
        }

        /// <summary>
        /// A new object has the height limit switched on at 50.
        /// </summary>
        private byte myLimitHeightState = 1;
        private short myLimitHeight = 50;

        /// <summary>
        /// 获取或设置是否启用限远，为1时开启限远器，为0时关闭限远器。
        /// </summary>
        public byte LimitLengthState
        {
            get { return myLimitLengthState; }
            set { myLimitLengthState = value; }
        }

        /// <summary>
        /// 获取或设置限远的远度，范围（100～6000m，步进100m）
        /// </summary>
        public short LimitLength
        {
            get { return myLimitLength; }
            set { myLimitLength = value; }
        }
        /// <summary>
        /// The length limit starts switched off (0), with 1000 preset as its value.
        /// </summary>
        private byte myLimitLengthState;
        private short myLimitLength = 1000;
    }
    #endregion

    #region 电池保护电压结构体
    /// <summary>
    /// 设置Finix电池电压
    /// </summary>
    [Serializable]
    public class QuarofenDroneEle
    {
        /// <summary>
        /// 获取或设置电池保护电压数据，MSB在前LSB在后，整型以实际电池电压数2倍为准，精度为小数点第一位（0.5V）。
        /// </summary>
        public short EleValue
        {
            // Holds twice the voltage, as the doc comment states: 22.5 V is stored as 45.
            get { return myEleValue; }
            set { myEleValue = value; }
        }

        /// <summary>
        /// 获取或设置单体电压保护状态，为1时开启电池单体电压保护功能，为0时关闭电池单体电压保护功能。
        /// </summary>
        public byte EleCaiState
        {
            get { return myEleCaiState; }
            set { myEleCaiState = value; }
        }

        /// <summary>
        /// Both fields start at 0, so a new object has per-cell protection switched off.
        /// </summary>
        private short myEleValue;
        private byte myEleCaiState;
    }
    #endregion

}
