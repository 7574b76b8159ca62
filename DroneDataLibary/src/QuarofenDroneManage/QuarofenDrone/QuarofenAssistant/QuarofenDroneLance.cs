/*
 * Serializable pair of settings: LanceState, a switch where 0 is off and 1 is on, and Lance, a
 * short level. A new instance has the switch off and the level at 100, and its type from this
 * assembly passes GeneralSerial's binder.
 */
using System;
using DroneDataLibary.General;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant
{
    #region 喊话结构体
    /// <summary>
    /// Finix喊话设置
    /// </summary>
    [Serializable]
    public class QuarofenDroneLance
    {
        /// <summary>
        /// 获取或设置喊话开关状态 0：关闭 1：开启
        /// </summary>
        public byte LanceState
        {
            get { return myLanceState; }
            set { myLanceState = value; }
        }

        private byte myLanceState;
        /// <summary>
        /// 获取或设置喊话浓度
        /// </summary>
        public short Lance
        {
            get { return myLance; }
            set { myLance = value; }
        }
        private short myLance = 100;
    }
    #endregion

}
