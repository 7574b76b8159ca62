/*
 * Keeps the flight-control page's display state in one shared instance and copies drone readings
 * into it. CreateInstance builds that instance once and gives each of the seven page items the
 * same ForeGroundData parent, whose colours the syncs use. SyncApu2 and SyncApu2PurP copy the APU2
 * part of a BackgroundData, formatting numbers as strings and colouring tracked fields, while
 * SyncImu and SyncImuPurP copy the IMU part. Every Sync call raises the mask flag on the seven
 * items first and lowers it last. The two change handlers turn calibration state codes into button
 * and label texts and refresh voltage and laser readings.
 */
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
using System;
using UserInterface.Modle.BackGround;
using UserInterface.Modle.ForeGround.AdvancePageItems;

namespace UserInterface.Modle.ForeGround
{
    /// <summary>
    /// 飞控部分页面数据类
    /// </summary>
    public class AdvancePageData
    {
        private UserInterface.Client.IExcuteAction action;
        /// <summary>
        /// Parent given to the first CreateInstance call; its NormalColor and ReflushColor supply
        /// every colour the Sync methods assign to tracked fields.
        /// </summary>
        private ForeGroundData myParent;
        // Methods
        private AdvancePageData()
        {  
         }
        /// <summary>
        /// APU2,IMU的GUID
        /// </summary>
        public ulong Apu2GUID
        {
            // Set only by SyncApu2 and SyncApu2PurP, so it reads 0, the ulong default, until one
            // of them has run.
            get
            {
                return this.apu2GUID;
            }
        }

        /// <summary>
        /// Set only by SyncImu and SyncImuPurP; like Apu2GUID it is 0 before the first IMU sync.
        /// </summary>
        public ulong ImuGUID
        {
            get
            {
                return this.imuGUID;
            }
        }

        // Properties
        public AdvanceEle Ele
        {
            // Built in CreateInstance, and the private constructor means no instance exists
            // without that step, so this item is set on any instance callers can reach.
            get
            {
                return this.ele;
            }
        }

        /// <summary>
        /// Unlike the seven page items, this object comes from a field initialiser, takes no parent
        /// and is not touched by openAllMask; the APU2 syncs write EngGain and Rpm into it through
        /// this property.
        /// </summary>
        public DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenDroneEng Eng
{
	get
	{
		return this.eng;
	}
}

        /// <summary>
        /// EngainValue is copied from APU2 on every sync, with no comparison and no colour.
        /// </summary>
        public AdvanceEngine Engine
        {
            get
            {
                return this.engine;
            }
        }

        /// <summary>
        /// Fed from two sources: LanceGain comes from the APU2 syncs, LanceSwitch from the IMU
        /// syncs and LaserHeight from onQuarofenAssistantImuChange.
        /// </summary>
        public AdvanceLance Lance
        {
            get
            {
                return this.lance;
            }
        }

        /// <summary>
        /// LimitHeight and LimitLength are tracked strings with colours; the two switch states are
        /// copied as they arrive.
        /// </summary>
        public AdvanceLimit Limit
        {
            get
            {
                return this.limit;
            }
        }

        /// <summary>
        /// Holds channels Ch1 to Ch8, whose Mid, Max, Min, Rev and Type the APU2 syncs overwrite
        /// field by field inside the objects already held, never replacing them.
        /// </summary>
        public DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenDroneSerCali Sercali
{
	get
	{
		return this.sercali;
	}
}

        /// <summary>
        /// ProtectHeight and ProtectTime are tracked with colours; ProtectState takes the APU2
        /// ProtectTimeState with no comparison.
        /// </summary>
        public AdvanceProtected Protect
        {
            get
            {
                return this.protect;
            }
        }

        /// <summary>
        /// Carries the pump calibration state plus the button and label texts that
        /// onQuarofenAssistantApu2Change derives from that state.
        /// </summary>
        public AdvanceSplash Splash
        {
            get
            {
                return this.splash;
            }
        }

        /// <summary>
        /// Its voltage strings are written by both APU2 syncs and by onQuarofenAssistantApu2Change,
        /// so whichever runs last decides what is shown.
        /// </summary>
        public AdvanceVolate Volate
        {
            get
            {
                return this.volate;
            }
        }

        /// <summary>
        /// 创建此单例
        /// </summary>
        /// <param name="action"></param>
        /// <param name="Parent"></param>
        /// <returns></returns>
        public static AdvancePageData CreateInstance(UserInterface.Client.IExcuteAction action, UserInterface.Modle.ForeGround.ForeGroundData Parent)
        {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the second test inside the lock stops two threads that both saw null
                // from each building an instance.
                if (AdvancePageData._instance == null)
                {
                    lock (AdvancePageData.lockHelper)
                    {
                        if (AdvancePageData._instance == null)
                        {
                            AdvancePageData._instance = new AdvancePageData();
                            AdvancePageData._instance.action = action;
                            AdvancePageData._instance.myParent = Parent;
                            // All seven items get the same Parent. openAllMask reaches exactly
                            // these seven, so an item added here also needs a line there to take
                            // part in the mask bracket.
                            AdvancePageData._instance.splash = new AdvanceSplash(Parent);
                            AdvancePageData._instance.protect = new AdvanceProtected(Parent);
                            AdvancePageData._instance.limit = new AdvanceLimit(Parent);
                            AdvancePageData._instance.volate = new AdvanceVolate(Parent);
                            AdvancePageData._instance.lance = new AdvanceLance(Parent);
                            AdvancePageData._instance.engine = new AdvanceEngine(Parent);
                            AdvancePageData._instance.ele = new AdvanceEle(Parent);

                        }
                    }
                }
                // Every call after the first returns the same object and ignores its arguments,
                // even if they differ from the first call's.
                return AdvancePageData._instance;
        }

        /// <summary>
        /// 开启或关闭所有子类的mask标志
        /// </summary>
        /// <param name="m"></param>
        private void openAllMask(bool m)
        {
            // Covers only the seven items built in CreateInstance; Eng and Sercali get no mask.
            // Each Sync method calls this with true before its writes and with false after them;
            // outside the Sync methods only onQuarofenAssistantApu2Change touches a mask, and only
            // the voltage item's.
            this.splash.mask = m;
            this.protect.mask = m;
            this.limit.mask = m;
            this.volate.mask = m;
            this.lance.mask = m;
            this.engine.mask = m;
            this.ele.mask = m;
        }

        /// <summary>
        /// 界面数据同步方法,数据转移显示,不需要其中以红色方式显示
        /// </summary>
        /// <param name="backdata"></param>
        public void SyncApu2(BackgroundData backdata)
        {
            //开启所有子类的mask标志
            this.openAllMask(true);
            //APU2,IMU的GUID
            this.apu2GUID = backdata.Apu2.Guid;
            //仰起速度速度严重报警值
            if (this.splash.SplashSpeed == Convert.ToString(backdata.Apu2.Splash.SplashSpeed))
            {
                // Tracked fields are compared as text: the current display string against
                // Convert.ToString of the new value. In this method both branches choose
                // NormalColor, so a call here clears any highlight left by SyncApu2PurP, and the
                // text setter runs only when the strings differ.
                this.splash.SplashSpeedColor.Color = this.myParent.NormalColor;
            }
            else
            {
                // Example: shown "5" and a new value of 6 give "6", which differs, so the text is
                // replaced; a new value of 5 takes the first branch and only resets the colour.
                this.splash.SplashSpeed = Convert.ToString(backdata.Apu2.Splash.SplashSpeed);
                this.splash.SplashSpeedColor.Color = this.myParent.NormalColor;
            }//仰起速度速度严重报警值 OK
            //喷幅宽度
            if (this.splash.LandWidth == Convert.ToString(backdata.Apu2.Splash.LandWidth))
            {
                this.splash.LandWidthColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.LandWidth = Convert.ToString(backdata.Apu2.Splash.LandWidth);
                this.splash.LandWidthColor.Color = this.myParent.NormalColor;
            }
            //滚转最大值
            if (this.splash.VelMaxRow == Convert.ToString(backdata.Apu2.Splash.VelMaxRow))
            {
                this.splash.VelMaxRowColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.VelMaxRow = Convert.ToString(backdata.Apu2.Splash.VelMaxRow);
                this.splash.VelMaxRowColor.Color = this.myParent.NormalColor;
            }
            //仰角最大值
            if (this.splash.VelMaxColum == Convert.ToString(backdata.Apu2.Splash.VelMaxColum))
            {
                this.splash.VelMaxColumColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.VelMaxColum = Convert.ToString(backdata.Apu2.Splash.VelMaxColum);
                this.splash.VelMaxColumColor.Color = this.myParent.NormalColor;
            }
            //实时回显是否打开
            this.splash.FlowSwitch = backdata.Apu2.Splash.Flowmeter;
            //电调标定状态
            this.splash.PumpEleState = Convert.ToByte(backdata.Apu2.Splash.PumpEleState);
            //流量计类型 
            this.splash.FlowmeterType = backdata.Apu2.Splash.FlowmeterType;
            //悬停保护状态
            this.protect.ProtectState = backdata.Apu2.Protect.ProtectTimeState;
            //悬停保护高度值
            if (this.protect.ProtectHeight == Convert.ToString(backdata.Apu2.Protect.ProtectHeight))
            {
                // The flow switch, pump state and flowmeter type above are copied on every call
                // with no colour. Convert.ToByte throws OverflowException for a numeric
                // PumpEleState outside 0 to 255; nothing here catches it, so the masks raised at
                // the start would stay true.
                this.protect.ProtectHeightColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.protect.ProtectHeight = Convert.ToString(backdata.Apu2.Protect.ProtectHeight);
                this.protect.ProtectHeightColor.Color = this.myParent.NormalColor;
            }
            //悬停保护时长
            if (this.protect.ProtectTime == Convert.ToString(backdata.Apu2.Protect.ProtectTime))
            {
                this.protect.ProtectTimeColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.protect.ProtectTime = Convert.ToString(backdata.Apu2.Protect.ProtectTime);
                this.protect.ProtectTimeColor.Color = this.myParent.NormalColor;
            }
            //限高值
            if (this.limit.LimitHeight == Convert.ToString(backdata.Apu2.Limit.LimitHeight))
            {
                // Height and distance limits are formatted from the raw value without scaling,
                // unlike the voltages below; a raw 30 compares as "30".
                this.limit.LimitHeightColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.limit.LimitHeight = Convert.ToString(backdata.Apu2.Limit.LimitHeight);
                this.limit.LimitHeightColor.Color = this.myParent.NormalColor;
            }
            //限距值
            if (this.limit.LimitLength == Convert.ToString(backdata.Apu2.Limit.LimitLength))
            {
                this.limit.LimitLengthColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.limit.LimitLength = Convert.ToString(backdata.Apu2.Limit.LimitLength);
                this.limit.LimitLengthColor.Color = this.myParent.NormalColor;
            }
            //限高开关
            this.limit.LimitUpState = backdata.Apu2.Limit.LimitHeightState;
            //限距开关
            this.limit.LimitLengthState = Convert.ToBoolean(backdata.Apu2.Limit.LimitLengthState);
            //低压报警值1
            if (this.volate.WarningVolate == Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate1) / 100f))
            {
                // Warning voltages arrive in hundredths: a raw 2210 becomes 22.1f and compares as
                // "22.1". Convert.ToString formats with the current culture, so the decimal
                // separator follows it.
                this.volate.WarningVolateColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.volate.WarningVolate = Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate1) / 100f);
                this.volate.WarningVolateColor.Color = this.myParent.NormalColor;
            }
            //低压报警值2
            if (this.volate.WarningVolateSerious == Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate2) / 100f))
            {
                this.volate.WarningVolateSeriousColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.volate.WarningVolateSerious = Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate2) / 100f);
                this.volate.WarningVolateSeriousColor.Color = this.myParent.NormalColor;
            }
            //飞控电源开关
            this.volate.Volate = backdata.Apu2.Volate.VolateState;
            //校准后电压值
            this.volate.CaiafterVolate = Convert.ToString(((float)backdata.Apu2.Volate.Volate) / 100f + ((float)backdata.Apu2.Volate.CaiVolate) / 100f);
            //飞控原始电压值
            this.volate.CurVolate = Convert.ToString(((float)backdata.Apu2.Volate.Volate) / 100f);
            //飞控校准电压值
            this.volate.CaiVolate = Convert.ToString(((float)backdata.Apu2.Volate.CaiVolate) / 100f);
            //LED警告 OK
            this.volate.LEDWarn = backdata.Apu2.Volate.LEDWarning;
            //激光断开增益值
            if (this.lance.LanceGain == Convert.ToString(backdata.Apu2.Lance.Lance))
            {
                // The power switch, LED warning and three voltage strings just above are assigned
                // on every call with no comparison. The calibrated value is the sum of both parts,
                // e.g. Volate 2200 and CaiVolate 50 give 22 + 0.5, shown as "22.5".
                this.lance.LanceGainColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.lance.LanceGain = Convert.ToString(backdata.Apu2.Lance.Lance);
                this.lance.LanceGainColor.Color = this.myParent.NormalColor;
            }
            //发动机方向
            this.engine.EngainValue = backdata.Apu2.Engin.EngainValue;
            //ELE电调方向
            this.ele.ELEValue = backdata.Apu2.Ele.EleValue;
            //ELE电调状态
            this.ele.ELECailState = backdata.Apu2.Ele.EleCaiState;
            //增益值
            this.Eng.EngGain = backdata.Apu2.Eng.EngGain;
            //气门/电调喷幅开度  
            this.Eng.Rpm = backdata.Apu2.Eng.Rpm;

            //能手4副翼
            this.Sercali.Ch1.Mid = backdata.Apu2.SerCali.Ch1.Mid;
            // The engine, ELE and Eng values above and every channel field below are plain copies
            // with no colour; each of Ch1 to Ch8 gets the same five fields.
            this.Sercali.Ch1.Max = backdata.Apu2.SerCali.Ch1.Max;
            this.Sercali.Ch1.Min = backdata.Apu2.SerCali.Ch1.Min;
            this.Sercali.Ch1.Rev = backdata.Apu2.SerCali.Ch1.Rev;
            this.Sercali.Ch1.Type = backdata.Apu2.SerCali.Ch1.Type;
            //能手4升降
            this.Sercali.Ch2.Mid = backdata.Apu2.SerCali.Ch2.Mid;
            this.Sercali.Ch2.Max = backdata.Apu2.SerCali.Ch2.Max;
            this.Sercali.Ch2.Min = backdata.Apu2.SerCali.Ch2.Min;
            this.Sercali.Ch2.Rev = backdata.Apu2.SerCali.Ch2.Rev;
            this.Sercali.Ch2.Type = backdata.Apu2.SerCali.Ch2.Type;
            //能手4油门
            this.Sercali.Ch3.Mid = backdata.Apu2.SerCali.Ch3.Mid;
            this.Sercali.Ch3.Max = backdata.Apu2.SerCali.Ch3.Max;
            this.Sercali.Ch3.Min = backdata.Apu2.SerCali.Ch3.Min;
            this.Sercali.Ch3.Rev = backdata.Apu2.SerCali.Ch3.Rev;
            this.Sercali.Ch3.Type = backdata.Apu2.SerCali.Ch3.Type;
            //能手4方向
            this.Sercali.Ch4.Mid = backdata.Apu2.SerCali.Ch4.Mid;
            this.Sercali.Ch4.Max = backdata.Apu2.SerCali.Ch4.Max;
            this.Sercali.Ch4.Min = backdata.Apu2.SerCali.Ch4.Min;
            this.Sercali.Ch4.Rev = backdata.Apu2.SerCali.Ch4.Rev;
            this.Sercali.Ch4.Type = backdata.Apu2.SerCali.Ch4.Type;

            //接收器1
            this.Sercali.Ch5.Mid = backdata.Apu2.SerCali.Ch5.Mid;
            this.Sercali.Ch5.Max = backdata.Apu2.SerCali.Ch5.Max;
            this.Sercali.Ch5.Min = backdata.Apu2.SerCali.Ch5.Min;
            this.Sercali.Ch5.Rev = backdata.Apu2.SerCali.Ch5.Rev;
            this.Sercali.Ch5.Type = backdata.Apu2.SerCali.Ch5.Type;
            //功能1
            this.Sercali.Ch6.Mid = backdata.Apu2.SerCali.Ch6.Mid;
            this.Sercali.Ch6.Max = backdata.Apu2.SerCali.Ch6.Max;
            this.Sercali.Ch6.Min = backdata.Apu2.SerCali.Ch6.Min;
            this.Sercali.Ch6.Rev = backdata.Apu2.SerCali.Ch6.Rev;
            this.Sercali.Ch6.Type = backdata.Apu2.SerCali.Ch6.Type;
            //功能2
            this.Sercali.Ch7.Mid = backdata.Apu2.SerCali.Ch7.Mid;
            this.Sercali.Ch7.Max = backdata.Apu2.SerCali.Ch7.Max;
            this.Sercali.Ch7.Min = backdata.Apu2.SerCali.Ch7.Min;
            this.Sercali.Ch7.Rev = backdata.Apu2.SerCali.Ch7.Rev;
            this.Sercali.Ch7.Type = backdata.Apu2.SerCali.Ch7.Type;
            //功能3
            this.Sercali.Ch8.Mid = backdata.Apu2.SerCali.Ch8.Mid;
            this.Sercali.Ch8.Max = backdata.Apu2.SerCali.Ch8.Max;
            this.Sercali.Ch8.Min = backdata.Apu2.SerCali.Ch8.Min;
            this.Sercali.Ch8.Rev = backdata.Apu2.SerCali.Ch8.Rev;
            this.Sercali.Ch8.Type = backdata.Apu2.SerCali.Ch8.Type;

            //关闭所有子类的mask标志
            this.openAllMask(false);
        }

        /// <summary>
        /// 界面数据同步方法,数据转移显示,其中变化的值以红色方式显示
        /// </summary>
        /// <param name="backdata"></param>
        public void SyncApu2PurP(BackgroundData backdata)
        {
            //开启所有子类的mask标志
            this.openAllMask(true);
            //APU2,IMU的GUID
            this.apu2GUID = backdata.Apu2.Guid;
            //仰起速度速度严重报警值
            if (this.splash.SplashSpeed == Convert.ToString(backdata.Apu2.Splash.SplashSpeed))
            {
                // Same fields and order as SyncApu2; only the else branches differ, picking
                // ReflushColor where SyncApu2 picks NormalColor.
                this.splash.SplashSpeedColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.SplashSpeed = Convert.ToString(backdata.Apu2.Splash.SplashSpeed);
                // Only this method uses ReflushColor. A value that differs from what is shown is
                // replaced and highlighted. SyncApu2 or a later sync with the same value
                // clears the highlight.
                this.splash.SplashSpeedColor.Color = this.myParent.ReflushColor;
            }//仰起速度速度严重报警值 OK
            //喷幅宽度
            if (this.splash.LandWidth == Convert.ToString(backdata.Apu2.Splash.LandWidth))
            {
                this.splash.LandWidthColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.LandWidth = Convert.ToString(backdata.Apu2.Splash.LandWidth);
                this.splash.LandWidthColor.Color = this.myParent.ReflushColor;
            }
            //滚转最大值
            if (this.splash.VelMaxRow == Convert.ToString(backdata.Apu2.Splash.VelMaxRow))
            {
                this.splash.VelMaxRowColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.VelMaxRow = Convert.ToString(backdata.Apu2.Splash.VelMaxRow);
                this.splash.VelMaxRowColor.Color = this.myParent.ReflushColor;
            }
            //仰角最大值
            if (this.splash.VelMaxColum == Convert.ToString(backdata.Apu2.Splash.VelMaxColum))
            {
                this.splash.VelMaxColumColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.splash.VelMaxColum = Convert.ToString(backdata.Apu2.Splash.VelMaxColum);
                this.splash.VelMaxColumColor.Color = this.myParent.ReflushColor;
            }
            //实时回显是否打开
            this.splash.FlowSwitch = backdata.Apu2.Splash.Flowmeter;
            //电调标定状态
            this.splash.PumpEleState = Convert.ToByte(backdata.Apu2.Splash.PumpEleState);
            //流量计类型 
            this.splash.FlowmeterType = backdata.Apu2.Splash.FlowmeterType;
            //悬停保护状态
            this.protect.ProtectState = backdata.Apu2.Protect.ProtectTimeState;
            //悬停保护高度值
            if (this.protect.ProtectHeight == Convert.ToString(backdata.Apu2.Protect.ProtectHeight))
            {
                // Because comparison is against whatever text an item currently holds, the first
                // PurP sync highlights every tracked field whose starting text differs from the
                // device value.
                this.protect.ProtectHeightColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.protect.ProtectHeight = Convert.ToString(backdata.Apu2.Protect.ProtectHeight);
                this.protect.ProtectHeightColor.Color = this.myParent.ReflushColor;
            }
            //悬停保护时长
            if (this.protect.ProtectTime == Convert.ToString(backdata.Apu2.Protect.ProtectTime))
            {
                this.protect.ProtectTimeColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.protect.ProtectTime = Convert.ToString(backdata.Apu2.Protect.ProtectTime);
                this.protect.ProtectTimeColor.Color = this.myParent.ReflushColor;
            }
            //限高值
            if (this.limit.LimitHeight == Convert.ToString(backdata.Apu2.Limit.LimitHeight))
            {
                this.limit.LimitHeightColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.limit.LimitHeight = Convert.ToString(backdata.Apu2.Limit.LimitHeight);
                this.limit.LimitHeightColor.Color = this.myParent.ReflushColor;
            }
            //限距值
            if (this.limit.LimitLength == Convert.ToString(backdata.Apu2.Limit.LimitLength))
            {
                this.limit.LimitLengthColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.limit.LimitLength = Convert.ToString(backdata.Apu2.Limit.LimitLength);
                this.limit.LimitLengthColor.Color = this.myParent.ReflushColor;
            }
            //限高开关
            this.limit.LimitUpState = backdata.Apu2.Limit.LimitHeightState;
            //限距开关
            this.limit.LimitLengthState = Convert.ToBoolean(backdata.Apu2.Limit.LimitLengthState);
            //低压报警值1
            if (this.volate.WarningVolate == Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate1) / 100f))
            {
                // Voltages go through the same division by 100f as in SyncApu2 before comparison,
                // so SyncApu2 and this method agree on whether a value has changed.
                this.volate.WarningVolateColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.volate.WarningVolate = Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate1) / 100f);
                this.volate.WarningVolateColor.Color = this.myParent.ReflushColor;
            }
            //低压报警值2
            if (this.volate.WarningVolateSerious == Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate2) / 100f))
            {
                this.volate.WarningVolateSeriousColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.volate.WarningVolateSerious = Convert.ToString(((float)backdata.Apu2.Volate.WarningVolate2) / 100f);
                this.volate.WarningVolateSeriousColor.Color = this.myParent.ReflushColor;
            }
            //飞控电源开关
            this.volate.Volate = backdata.Apu2.Volate.VolateState;
            //校准后电压值
            this.volate.CaiafterVolate = Convert.ToString(((float)backdata.Apu2.Volate.Volate) / 100f + ((float)backdata.Apu2.Volate.CaiVolate) / 100f);
            //飞控原始电压值
            this.volate.CurVolate = Convert.ToString(((float)backdata.Apu2.Volate.Volate) / 100f);
            //飞控校准电压值
            this.volate.CaiVolate = Convert.ToString(((float)backdata.Apu2.Volate.CaiVolate) / 100f);
            //LED警告 OK
            this.volate.LEDWarn = backdata.Apu2.Volate.LEDWarning;
            //激光断开增益值
            if (this.lance.LanceGain == Convert.ToString(backdata.Apu2.Lance.Lance))
            {
                this.lance.LanceGainColor.Color = this.myParent.NormalColor;
            }
            else
            {
                this.lance.LanceGain = Convert.ToString(backdata.Apu2.Lance.Lance);
                // LanceGain is the last tracked field here; every write after it is copied without
                // a colour, so no highlight is possible for those fields.
                this.lance.LanceGainColor.Color = this.myParent.ReflushColor;
            }
            //发动机方向
            this.engine.EngainValue = backdata.Apu2.Engin.EngainValue;
            //ELE电调方向
            this.ele.ELEValue = backdata.Apu2.Ele.EleValue;
            //ELE电调状态
            this.ele.ELECailState = backdata.Apu2.Ele.EleCaiState;
            //增益值
            this.Eng.EngGain = backdata.Apu2.Eng.EngGain;
            //气门/电调喷幅开度  
            this.Eng.Rpm = backdata.Apu2.Eng.Rpm;
            //能手4副翼
            this.Sercali.Ch1.Mid = backdata.Apu2.SerCali.Ch1.Mid;
            // Channels are copied into the existing objects just as in SyncApu2, with no
            // highlight.
            this.Sercali.Ch1.Max = backdata.Apu2.SerCali.Ch1.Max;
            this.Sercali.Ch1.Min = backdata.Apu2.SerCali.Ch1.Min;
            this.Sercali.Ch1.Rev = backdata.Apu2.SerCali.Ch1.Rev;
            this.Sercali.Ch1.Type = backdata.Apu2.SerCali.Ch1.Type;
            //能手4升降
            this.Sercali.Ch2.Mid = backdata.Apu2.SerCali.Ch2.Mid;
            this.Sercali.Ch2.Max = backdata.Apu2.SerCali.Ch2.Max;
            this.Sercali.Ch2.Min = backdata.Apu2.SerCali.Ch2.Min;
            this.Sercali.Ch2.Rev = backdata.Apu2.SerCali.Ch2.Rev;
            this.Sercali.Ch2.Type = backdata.Apu2.SerCali.Ch2.Type;
            //能手4油门
            this.Sercali.Ch3.Mid = backdata.Apu2.SerCali.Ch3.Mid;
            this.Sercali.Ch3.Max = backdata.Apu2.SerCali.Ch3.Max;
            this.Sercali.Ch3.Min = backdata.Apu2.SerCali.Ch3.Min;
            this.Sercali.Ch3.Rev = backdata.Apu2.SerCali.Ch3.Rev;
            this.Sercali.Ch3.Type = backdata.Apu2.SerCali.Ch3.Type;
            //能手4方向
            this.Sercali.Ch4.Mid = backdata.Apu2.SerCali.Ch4.Mid;
            this.Sercali.Ch4.Max = backdata.Apu2.SerCali.Ch4.Max;
            this.Sercali.Ch4.Min = backdata.Apu2.SerCali.Ch4.Min;
            this.Sercali.Ch4.Rev = backdata.Apu2.SerCali.Ch4.Rev;
            this.Sercali.Ch4.Type = backdata.Apu2.SerCali.Ch4.Type;


            //接收器1
            this.Sercali.Ch5.Mid = backdata.Apu2.SerCali.Ch5.Mid;
            this.Sercali.Ch5.Max = backdata.Apu2.SerCali.Ch5.Max;
            this.Sercali.Ch5.Min = backdata.Apu2.SerCali.Ch5.Min;
            this.Sercali.Ch5.Rev = backdata.Apu2.SerCali.Ch5.Rev;
            this.Sercali.Ch5.Type = backdata.Apu2.SerCali.Ch5.Type;
            //功能1
            this.Sercali.Ch6.Mid = backdata.Apu2.SerCali.Ch6.Mid;
            this.Sercali.Ch6.Max = backdata.Apu2.SerCali.Ch6.Max;
            this.Sercali.Ch6.Min = backdata.Apu2.SerCali.Ch6.Min;
            this.Sercali.Ch6.Rev = backdata.Apu2.SerCali.Ch6.Rev;
            this.Sercali.Ch6.Type = backdata.Apu2.SerCali.Ch6.Type;
            //功能2
            this.Sercali.Ch7.Mid = backdata.Apu2.SerCali.Ch7.Mid;
            this.Sercali.Ch7.Max = backdata.Apu2.SerCali.Ch7.Max;
            this.Sercali.Ch7.Min = backdata.Apu2.SerCali.Ch7.Min;
            this.Sercali.Ch7.Rev = backdata.Apu2.SerCali.Ch7.Rev;
            this.Sercali.Ch7.Type = backdata.Apu2.SerCali.Ch7.Type;
            //功能3
            this.Sercali.Ch8.Mid = backdata.Apu2.SerCali.Ch8.Mid;
            this.Sercali.Ch8.Max = backdata.Apu2.SerCali.Ch8.Max;
            this.Sercali.Ch8.Min = backdata.Apu2.SerCali.Ch8.Min;
            this.Sercali.Ch8.Rev = backdata.Apu2.SerCali.Ch8.Rev;
            this.Sercali.Ch8.Type = backdata.Apu2.SerCali.Ch8.Type;

            //关闭所有子类的mask标志
            this.openAllMask(false);
        }

        /// <summary>
        /// 界面IMU数据同步方法,数据转移显示
        /// </summary>
        /// <param name="backdata"></param>
        public void SyncImu(BackgroundData backdata)
        {
            //开启所有子类的mask标志
            this.openAllMask(true);
            // Only the IMU GUID and the laser switch are copied; the laser height arrives
            // separately through onQuarofenAssistantImuChange.
            this.imuGUID = backdata.Imu.Guid;
            //激光断开
            this.lance.LanceSwitch = backdata.Imu.Lider.LiderState;
            //关闭所有子类的mask标志
            this.openAllMask(false);
        }

        /// <summary>
        /// 界面IMU数据同步方法,数据转移显示
        /// </summary>
        /// <param name="backdata"></param>
        public void SyncImuPurP(BackgroundData backdata)
        {
            //开启所有子类的mask标志
            this.openAllMask(true);
            // Identical writes to SyncImu: nothing is compared, so no IMU field is ever
            // highlighted by either method.
            this.imuGUID = backdata.Imu.Guid;
            //激光断开
            this.lance.LanceSwitch = backdata.Imu.Lider.LiderState;
            //关闭所有子类的mask标志
            this.openAllMask(false);
        }

        /// <summary>
        /// APU2辅助对象内容变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onQuarofenAssistantApu2Change(object sender, QuarofenAssistantApu2 e)
        {
            //启动电调状态
            switch (e.Splash.PumpEleState)
            {
                // This handler writes outside the mask brackets, unlike the Sync methods. It
                // sets display texts, plus the state reset in the default branch; the calibration
                // voltage is stored under the voltage item's mask, so it sends nothing.
                case STATE_START:
                    {
                        // STATE_START offers the start button and blanks the status label with a
                        // single space.
                        this.splash.PumpEleButtonShow = "开始标定";
                        this.splash.PumpEleStateShow = " ";
                        break;
                    }
                // Codes 1 to 6 each map to fixed button and label texts; only an unknown code
                // changes the stored state.
                case STATE_MAX_ING:
                    this.splash.PumpEleButtonShow = "标定中...";
                    this.splash.PumpEleStateShow = "最大行程标定中";
                    break;
                case STATE_MAX_FINISH:
                    this.splash.PumpEleButtonShow = "下一步";
                    this.splash.PumpEleStateShow = "点击\"下一步\"最小值标定";
                    break;
                case STATE_MIN_ING:
                    this.splash.PumpEleButtonShow = "标定中...";
                    this.splash.PumpEleStateShow = "最小值标定中";
                    break;
                case STATE_MIN_FINISH:
                    this.splash.PumpEleButtonShow = "下一步";
                    this.splash.PumpEleStateShow = "最小值校准完成,点击\"下一步\"";
                    break;
                case STATE_CALI_REVING:
                    this.splash.PumpEleButtonShow = "复位中...";
                    this.splash.PumpEleStateShow = "电调复位中...";
                    break;
                case STATE_CALI_END:
                    this.splash.PumpEleButtonShow = "开始标定";
                    this.splash.PumpEleStateShow = "完成校准";
                    break;
                default:
                    {
                        // Any code outside 0 to 6 shows the failure text and writes STATE_START
                        // back, e.g. a reported 9 leaves splash.PumpEleState at 0 until the next
                        // APU2 sync copies a new value.
                        this.splash.PumpEleButtonShow = "开始标定";
                        this.splash.PumpEleStateShow = "电调校准失败";
                        this.splash.PumpEleState = STATE_START;
                        break;
                        
                    }
            }
            //校准之前的电压值
            this.volate.CurVolate = Convert.ToString(((float)e.Volate.Volate) / 100);
            //校准电压值
            this.volate.mask = true;
            // Here /100 divides a float by an int, giving the same float as /100f in the Sync
            // methods, e.g. 150 becomes 1.5.
            this.volate.CaiVolate = Convert.ToString(((float)e.Volate.CaiVolate) / 100);
            // Sets mask to false whatever its value was before this handler ran.
            this.volate.mask = false;
            //校准后的电压值
            this.volate.CaiafterVolate = Convert.ToString(((float)e.Volate.Volate) / 100f + ((float)e.Volate.CaiVolate) / 100f);
            //ELE电调设置值 UI
            switch (e.Ele.EleCaiState)
            {
                // Mirrors the pump switch above with the same seven codes and the same reset for
                // unknown ones, but writes ELECailButonShow, ElECailLabShow and ELECailState.
                case STATE_START:
                    {
                        this.ele.ELECailButonShow = "开始标定";
                        this.ele.ElECailLabShow = "";
                        break;
                    }
                case STATE_MAX_ING:
                    this.ele.ELECailButonShow = "标定中...";
                    this.ele.ElECailLabShow = "最大值标定中";
                    break;
                case STATE_MAX_FINISH:
                    this.ele.ELECailButonShow = "下一步";
                    this.ele.ElECailLabShow = "请给动力电调通电，当听到动力电机发出电调最高行程确认音后,完成最大行程标定。再点击校准下一步按钮,开始最小行程标定。";
                    break;
                case STATE_MIN_ING:
                    this.ele.ELECailButonShow = "标定中...";
                    this.ele.ElECailLabShow = "最小值标定中";
                    break;
                case STATE_MIN_FINISH:
                    this.ele.ELECailButonShow = "下一步";
                    this.ele.ElECailLabShow = "当听到马达发出电调最低行程确认音后，完成最小行程标定。再点击下一步按钮，完成校准。";
                    break;
                case STATE_CALI_REVING:
                    this.ele.ELECailButonShow = "复位中...";
                    this.ele.ElECailLabShow = "电调复位中...";
                    break;
                case STATE_CALI_END:
                    this.ele.ELECailButonShow = "开始标定";
                    this.ele.ElECailLabShow = "动力电调行程标定完成。";
                    break;
                default:
                    {
                        this.ele.ELECailButonShow = "开始标定";
                        this.ele.ElECailLabShow = "电调校准失败";
                        // E.g. a code of 7 shows the failure text and resets ele.ELECailState to
                        // 0.
                        this.ele.ELECailState = STATE_START;
                        break;

                    }
            }
        }

        /// <summary>
        /// IMU辅助对象数据变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onQuarofenAssistantImuChange(object sender, QuarofenAssistantImu e)
        {
            //激光断开
            this.lance.LaserHeight = e.Lider.Liderheight;
        }

        /// <summary>
        /// 电调标定状态
        /// </summary>
        private const byte STATE_START = 0;
        /// <summary>
        /// Codes 0 to 6 follow calibration order: start, max in progress, max done, min in
        /// progress, min done, resetting, end. Both switches in onQuarofenAssistantApu2Change use
        /// them and treat any other value as failure.
        /// </summary>
        private const byte STATE_MAX_ING = 1;
        private const byte STATE_MAX_FINISH = 2;
        private const byte STATE_MIN_ING = 3;
        private const byte STATE_MIN_FINISH = 4;
        private const byte STATE_CALI_REVING = 5;
        private const byte STATE_CALI_END = 6;
        /// <summary>
        /// 单例
        /// </summary>
        private static  volatile AdvancePageData _instance = null;
        /// <summary>
        /// 锁
        /// </summary>
        private static readonly object lockHelper = new object();
        /// <summary>
        /// APU2,IMU的GUID
        /// </summary>
        private ulong apu2GUID;
        private ulong imuGUID;
        /// <summary>
        /// 飞控部分页面的数据类
        /// </summary>
        private AdvanceSplash splash;
        private AdvanceProtected protect;
        private AdvanceLimit limit;
        private AdvanceVolate volate;
        private AdvanceLance lance;
        private AdvanceEngine engine;
        private AdvanceEle ele;
        /// <summary>
        /// Created with the object rather than in CreateInstance, so it exists before the seven
        /// items are assigned; this class writes into it but never reassigns the reference.
        /// </summary>
        private DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenDroneEng eng = new DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenDroneEng();
        /// <summary>
        /// The reference is never reassigned in this class; the APU2 syncs fill its channel objects
        /// in place.
        /// </summary>
        private DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenDroneSerCali sercali = new DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenDroneSerCali();
    }
}
