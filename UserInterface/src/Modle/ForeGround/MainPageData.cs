/*
 * Keeps the data shown on the main page in one shared object and turns flight-controller packets
 * into display values for it. CreateInstance hands out the single instance, and its public fields
 * are the item objects that the page displays. Three handlers each take a sender and a packet. The
 * Imu handler fills position and calibration status. The Apu1 handler fills drone type, gains,
 * limits and eight remote-control channels. The Apu2 handler fills splash, protection, voltage,
 * lance and limit values. The handlers only write into these fields and keep no other state
 * between calls.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using UserInterface.Modle.BackGround.Interface;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
using DroneDataLibary.QuarofenDroneManage;
using UserInterface.Modle.ForeGround.MainPageItems;


namespace UserInterface.Modle.ForeGround
{
    public class MainPageData : IQuarofenAssistantImuObserver
    {
        //状态面板模块
        public MainImuPos imuPos = new MainImuPos();
        public MainGnsPos gnsPos = new MainGnsPos();
        public MainDroneType droneType = new MainDroneType();
        /// <summary>
        /// BaseGain and AttGain are separate MainGain objects. The Apu1 handler sets all four axes
        /// of BaseGain but only Pitch, Roll and Yaw of AttGain, so AttGain.Vert keeps its default.
        /// </summary>
        public MainGain BaseGain = new MainGain();
        public MainGain AttGain = new MainGain();
        public MainSpeedLimit speedLimit = new MainSpeedLimit();
        public MainAttrLimit attrLimit = new MainAttrLimit();
        /// <summary>
        /// There is one channel object for each of CH1 to CH8 in the Apu1 packet. Channels 1 to 4
        /// and channels 5 to 8 are scaled by different formulas there.
        /// </summary>
        public MainRcChannel rcChannel1 = new MainRcChannel();
        public MainRcChannel rcChannel2 = new MainRcChannel();
        public MainRcChannel rcChannel3 = new MainRcChannel();
        public MainRcChannel rcChannel4 = new MainRcChannel();
        public MainRcChannel rcChannel5 = new MainRcChannel();
        public MainRcChannel rcChannel6 = new MainRcChannel();
        public MainRcChannel rcChannel7 = new MainRcChannel();
        public MainRcChannel rcChannel8 = new MainRcChannel();
        public MainMagnetic magnetic_state = new MainMagnetic();
        public MainIMUCai IMUCai_state = new MainIMUCai();


        //值赋值模块
        public MainSplash splash = new MainSplash();
        public MainProtected protect = new MainProtected();
        public MainVolate volate = new MainVolate();
        public MainLancecs lance = new MainLancecs();
        public MainLimit limit = new MainLimit();


        //创建单实例
        private volatile static MainPageData _instance = null;
        /// <summary>
        /// Lock object for the double-checked creation in CreateInstance. _instance is volatile so
        /// that a thread passing the outer check without the lock sees a fully published reference.
        /// </summary>
        private static readonly Object lockHelper = new Object();
        /// <summary>
        /// The constructor is private, so CreateInstance is the only way to obtain an instance.
        /// </summary>
        private MainPageData() { }
        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test under the
        /// lock stops two threads that both saw null from each creating an object.
        /// </summary>
        public static MainPageData CreateInstance()
        {

            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new MainPageData();
                    }
                }
            }

            return _instance;

        }

    

        /// <summary>
        /// 飞管获得的姿态数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onQuarofenAssistantImuChange(Object sender, QuarofenAssistantImu e)
        {
            // Raw numbers get a unit suffix with no scaling. For example, an XPoint of 125 becomes
            // "125cm" and an APoint of 90 becomes "90°".
            gnsPos.GnsX = Convert.ToString(e.Pos.GpsPosition.XPoint) + "cm";
            gnsPos.GnsY = Convert.ToString(e.Pos.GpsPosition.YPoint) + "cm";
            gnsPos.GnsZ = Convert.ToString(e.Pos.GpsPosition.ZPoint) + "cm";
            gnsPos.GnsA = Convert.ToString(e.Pos.GpsPosition.APoint) + "°";
            gnsPos.DGnsX = Convert.ToString(e.Pos.GpsPosition.DXPoint) + "cm";
            gnsPos.DGnsY = Convert.ToString(e.Pos.GpsPosition.DYPoint) + "cm";
            gnsPos.DGnsZ = Convert.ToString(e.Pos.GpsPosition.DZPoint) + "cm";
            // An Accable of 0 shows "是" and any other value shows "否".
            if(e.Acc.Accable == 0)
            {
                IMUCai_state.AccCaiState = "是";
            }
            else
            {
                IMUCai_state.AccCaiState = "否";
            }
            // For the gyro flag the mapping runs the other way: a Gyrable of 0 shows "否" and any
            // other value shows "是".
            if (e.Gyr.Gyrable == 0)
            {
                IMUCai_state.GryCaiState = "否";
            }
            else
            {
                IMUCai_state.GryCaiState = "是";
            }


        }
        /// <summary>
        /// 飞管获得的一级参数操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onQuarofenAssistantApu1Change(Object sender, QuarofenAssistantApu1 e)
        {
            // Codes 0 to 9 and 128 to 134 each map to one label. For example, 131 gives "HR3" and
            // 9 gives "自定义". Any other code, such as 10 or 200, shows "无".
            switch (e.Type.subDroneType)
            {
                case 128:
                    droneType.SubType = "H1";
                    break;
                case 129:
                    droneType.SubType = "H4";
                    break;
                case 130:
                    droneType.SubType = "HE3";
                    break;
                case 131:
                    droneType.SubType = "HR3";
                    break;
                case 132:
                    droneType.SubType = "H3";
                    break;
                case 133:
                    droneType.SubType = "H140";
                    break;
                case 134:
                    droneType.SubType = "H";
                    break;
                case 0:
                    droneType.SubType = "I4";
                    break;
                case 1:
                    droneType.SubType = "X4";
                    break;
                case 2:
                    droneType.SubType = "I6";
                    break;
                case 3:
                    droneType.SubType = "V6";
                    break;
                case 4:
                    droneType.SubType = "IY6";
                    break;
                case 5:
                    droneType.SubType = "Y6";
                    break;
                case 6:
                    droneType.SubType = "X4_8";
                    break;
                case 7:
                    droneType.SubType = "I8";
                    break;
                case 8:
                    droneType.SubType = "V8";
                    break;
                case 9:
                    droneType.SubType = "自定义";
                    break;
                default:
                    droneType.SubType = "无";
                    break;
            }
            // Gains are shown by appending "%" to the raw number, so a Pitch of 80 appears as
            // "80%".
            BaseGain.Pitch = Convert.ToString(e.Gain.foundationGainData.Base.Pitch) + "%";
            BaseGain.Roll = Convert.ToString(e.Gain.foundationGainData.Base.Roll) + "%";
            BaseGain.Yaw = Convert.ToString(e.Gain.foundationGainData.Base.Yaw) + "%";
            BaseGain.Vert = Convert.ToString(e.Gain.foundationGainData.Base.Vert) + "%";
            AttGain.Pitch = Convert.ToString(e.Gain.foundationGainData.Att.Pitch) + "%";
            AttGain.Roll = Convert.ToString(e.Gain.foundationGainData.Att.Roll) + "%";
            AttGain.Yaw = Convert.ToString(e.Gain.foundationGainData.Att.Yaw) + "%";
            speedLimit.MaxLatVert = Convert.ToString(e.Gain.speedLimit.MaxLatVert) + "m/s";
            speedLimit.MaxLonVert = Convert.ToString(e.Gain.speedLimit.MaxLonVert) + "m/s";
            speedLimit.MaxVerVert = Convert.ToString(e.Gain.speedLimit.MaxVerVert) + "m/s";
            attrLimit.PitchLimit = Convert.ToString(e.Gain.attrLimit.PitchLimit) + "°";
            attrLimit.RollLimit = Convert.ToString(e.Gain.attrLimit.RollLimit) + "°";
            // Convert.ToInt16 throws OverflowException for values outside -32768..32767 rather
            // than wrapping them.
            rcChannel1.Max = Convert.ToInt16(e.Rc.CH1.Max);
            rcChannel1.Mid = Convert.ToInt16(e.Rc.CH1.Mid);
            rcChannel1.Min = Convert.ToInt16(e.Rc.CH1.Min);
            // Channels 1 to 4 are centred on Mid and mapped to about -1000..1000. The part above
            // Mid is scaled by the upper span and the rest by the lower span. With Min 1000, Mid
            // 1500 and Max 2000, a Current of 1750 gives 250/500*1000 = 500, and 1250 gives -500.
            // The cast to Int16 drops the fraction. When Max equals Min, the channel shows 0
            // without any division.
            if (e.Rc.CH1.Max != e.Rc.CH1.Min)
            {
                // A Current equal to Mid takes the lower branch and yields 0.
                if(e.Rc.CH1.Current > e.Rc.CH1.Mid)
                {
                    rcChannel1.Current = (Int16)(((float)(e.Rc.CH1.Current - e.Rc.CH1.Mid)/(float)(e.Rc.CH1.Max - e.Rc.CH1.Mid)) * 1000);
                }
                else
                {
                    rcChannel1.Current = (Int16)(((float)(e.Rc.CH1.Current - e.Rc.CH1.Mid)/(float)(e.Rc.CH1.Mid - e.Rc.CH1.Min)) * 1000);

                }

            }
          
             else
            {
                rcChannel1.Current = 0;
            }
            rcChannel2.Max = Convert.ToInt16(e.Rc.CH2.Max);
            rcChannel2.Mid = Convert.ToInt16(e.Rc.CH2.Mid);
            rcChannel2.Min = Convert.ToInt16(e.Rc.CH2.Min);
            // Channels 2, 3 and 4 repeat the channel 1 scaling on their own limits. A change to
            // that formula has to be made in all four blocks.
            if (e.Rc.CH2.Max != e.Rc.CH2.Min)
            {
                if (e.Rc.CH2.Current > e.Rc.CH2.Mid)
                {
                    rcChannel2.Current = (Int16)(((float)(e.Rc.CH2.Current - e.Rc.CH2.Mid)/(float)(e.Rc.CH2.Max - e.Rc.CH2.Mid)) * 1000);
                }
                else
                {
                    rcChannel2.Current = (Int16)(((float)(e.Rc.CH2.Current - e.Rc.CH2.Mid)/(float)(e.Rc.CH2.Mid - e.Rc.CH2.Min)) * 1000);

                }

            }
            else
            {
                rcChannel2.Current = 0;

            }
            rcChannel3.Max = Convert.ToInt16(e.Rc.CH3.Max);
            rcChannel3.Mid = Convert.ToInt16(e.Rc.CH3.Mid);
            rcChannel3.Min = Convert.ToInt16(e.Rc.CH3.Min);
            if (e.Rc.CH3.Max != e.Rc.CH3.Min)
            {
                if (e.Rc.CH3.Current > e.Rc.CH3.Mid)
                {
                    rcChannel3.Current = (Int16)(((float)(e.Rc.CH3.Current - e.Rc.CH3.Mid)/ (float)(e.Rc.CH3.Max - e.Rc.CH3.Mid)) * 1000);
                }
                else
                {
                    rcChannel3.Current = (Int16)(((float)(e.Rc.CH3.Current - e.Rc.CH3.Mid)/ (float)(e.Rc.CH3.Mid - e.Rc.CH3.Min)) * 1000);

                }

            }
            else
            {
                rcChannel3.Current = 0;

            }
            rcChannel4.Max = Convert.ToInt16(e.Rc.CH4.Max);
            rcChannel4.Mid = Convert.ToInt16(e.Rc.CH4.Mid);
            rcChannel4.Min = Convert.ToInt16(e.Rc.CH4.Min);
            if (e.Rc.CH4.Max != e.Rc.CH4.Min)
            {
                if (e.Rc.CH4.Current > e.Rc.CH4.Mid)
                {
                    rcChannel4.Current = (Int16)(((float)(e.Rc.CH4.Current - e.Rc.CH4.Mid) / (float)(e.Rc.CH4.Max - e.Rc.CH4.Mid)) * 1000);
                }
                else
                {
                    rcChannel4.Current = (Int16)(((float)(e.Rc.CH4.Current - e.Rc.CH4.Mid) / (float)(e.Rc.CH4.Mid - e.Rc.CH4.Min)) * 1000);

                }

            }
            else
            {
                rcChannel4.Current = 0;

            }
            rcChannel5.Max = Convert.ToInt16(e.Rc.CH5.Max);
            rcChannel5.Mid = Convert.ToInt16(e.Rc.CH5.Mid);
            rcChannel5.Min = Convert.ToInt16(e.Rc.CH5.Min);
            // Channels 5 to 8 ignore their own limits and compute (Current - 3300) / 1.26 - 1000.
            // So 3300 gives -1000, 4560 gives 0 and 5820 gives 1000. Convert.ToInt16 rounds this
            // double to the nearest integer, with halves going to even, and throws if the result
            // leaves the Int16 range.
            rcChannel5.Current = Convert.ToInt16((e.Rc.CH5.Current - 3300)/1.26 - 1000);
            rcChannel6.Max = Convert.ToInt16(e.Rc.CH6.Max);
            rcChannel6.Mid = Convert.ToInt16(e.Rc.CH6.Mid);
            rcChannel6.Min = Convert.ToInt16(e.Rc.CH6.Min);
            rcChannel6.Current = Convert.ToInt16((e.Rc.CH6.Current - 3300) / 1.26 - 1000);
            rcChannel7.Max = Convert.ToInt16(e.Rc.CH7.Max);
            rcChannel7.Mid = Convert.ToInt16(e.Rc.CH7.Mid);
            rcChannel7.Min = Convert.ToInt16(e.Rc.CH7.Min);
            rcChannel7.Current = Convert.ToInt16((e.Rc.CH7.Current - 3300) / 1.26 - 1000);
            rcChannel8.Max = Convert.ToInt16(e.Rc.CH8.Max);
            rcChannel8.Mid = Convert.ToInt16(e.Rc.CH8.Mid);
            rcChannel8.Min = Convert.ToInt16(e.Rc.CH8.Min);
            rcChannel8.Current = Convert.ToInt16((e.Rc.CH8.Current - 3300) / 1.26 - 1000);
            speedLimit.MaxLatVert = Convert.ToString(e.Gain.speedLimit.MaxLatVert) + "m/s";
            speedLimit.MaxLonVert = Convert.ToString(e.Gain.speedLimit.MaxLonVert) + "m/s";
            speedLimit.MaxVerVert = Convert.ToString(e.Gain.speedLimit.MaxVerVert) + "m/s";

        }
        /// <summary>
        /// 飞管获得的二级参数操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onQuarofenAssistantApu2Change(Object sender, QuarofenAssistantApu2 e)
        {
           


            // Splash values are shown as bare numbers with no unit suffix.
            splash.SplashSpeed = Convert.ToString(e.Splash.SplashSpeed);
            splash.LandWidth = Convert.ToString(e.Splash.LandWidth);
            splash.VelMaxRow = Convert.ToString(e.Splash.VelMaxRow);
            splash.VelMaxColum = Convert.ToString(e.Splash.VelMaxColum);
            // A ProtectTimeState of 0 shows "悬停降落", and every other value shows "高度返航".
            if (e.Protect.ProtectTimeState == 0)
            {
                protect.State = "悬停降落";
            }
            else
            {
                protect.State = "高度返航";
            }
            // The raw value is divided by 100 in floating point with no fixed format, so 1150
            // shows as "11.5V" and 1100 as "11V".
            volate.Volate = Convert.ToString((float)(e.Volate.WarningVolate1) / 100) + "V";
            lance.Lance = Convert.ToString(e.Lance.Lance) + "%";
            // Both limits get a plain "m" suffix; for example, a LimitLength of 500 shows as
            // "500m".
            limit.Height = Convert.ToString(e.Limit.LimitHeight) + "m";
            limit.R = Convert.ToString(e.Limit.LimitLength) + "m";

        }

    }

}
