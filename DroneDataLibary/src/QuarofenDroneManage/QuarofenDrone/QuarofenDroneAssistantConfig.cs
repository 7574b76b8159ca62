/*
 * Stores aircraft parameter sets in ini files and pushes a loaded set to the aircraft until
 * matching state echoes come back. The write action flattens three assistant objects into 164
 * positional values. The read and default actions parse those values back, convert them into
 * GCSToAPU1, GCSToAPU2 and GCSToIMU messages kept in fields, set the state to reading and start
 * both timers. sendTimer resends the messages every 800 ms, onMessageReceived flags each kind
 * whose echo matches, and readTimeout checks the flags every 3 s to report ok, retry or fault. The
 * state and the flags cross threads under lockHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
using PhysicalInterface.Types;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using PhysicalInterface.Message.QuarofenMessage.IMUState;
using PhysicalInterface.Message.QuarofenMessage;
using PhysicalInterface.Interface.EventData;
using Config.ConfigFile;
using System.Timers;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone
{
    /// <summary>
    /// One instance drives one push-and-confirm cycle at a time. The pending messages, the three
    /// flags, the attempt counter and GUID are instance fields, but lockHelper is static, so every
    /// instance of this class takes the same lock. Two instances therefore serialize their state
    /// changes against each other even though they share no other data.
    /// </summary>
    public class QuarofenDroneAssistantConfig
    {
        //静态锁
        private static readonly object lockHelper = new object();
        //提示器状态
        private State myState;
        /// <summary>
        /// This is read under the same lock that the timer and receive threads use when they change
        /// the state.
        /// </summary>
        public State MyState
        {
            get
            {
                lock (lockHelper)
                {
                    // The value can change as soon as the lock is released, because readTimeout
                    // and executeAsyncAction switch it on other threads, so a caller must treat it
                    // as a snapshot and not as a guarantee about the next moment.
                    return myState;
                }
            }
        }
        //ini文件操作命令
        private IConfigWrite writer = new ConfigWrite("Config.ini");
        /// <summary>
        /// Config.ini is only the starting path. Every read action calls ExchangePath with the
        /// caller's path before read uses this loader, so the file actually parsed is whatever path
        /// the action supplied.
        /// </summary>
        private IConfigLoad loader = new ConfigLoad("Config.ini");
        /// <summary>
        /// This loader serves only readdef, and nothing in this class changes its path, so the
        /// default action always parses DefConfig.ini no matter what the action data holds.
        /// </summary>
        private IConfigLoad defloader = new ConfigLoad("DefConfig.ini");
        //飞控读取参数超时定时器
        private Timer ReadTimer;
        //超时次数
        private int readTime = 4;
        //提示器数据发送间隔
        private Timer SendTimer;

        //事件输出
        private IDroneOutput output;
        //管理器对象
        private IDrone manage;
        //飞控下载参数的数据
        private GCSToAPU1 apu1tmp;
        /// <summary>
        /// The pending messages are built on the caller's thread by a read or default action. After
        /// that, the SendTimer thread reads them to send and the receive thread reads them to
        /// compare. They stay null until the first such action builds them.
        /// </summary>
        private GCSToAPU2 apu2tmp;
        /// <summary>
        /// imutmp is compared field by field by EqImudata against each IMU echo, so only the fields
        /// that EqImudata lists decide whether the IMU part counts as confirmed.
        /// </summary>
        private GCSToIMU imutmp;
        //飞控是否返回数据
        private bool apu1 = false, apu2 = false, imu = false;
        /// <summary>
        /// GUID starts at 0 and is overwritten by every IMU, APU1, APU2 and channel echo, whatever
        /// the state. The process methods copy whatever value it holds at build time into the
        /// outgoing messages.
        /// </summary>
        private ulong GUID = 0;

        /// <summary>
        /// Creating the object sends nothing, because both timers are built disabled and only a
        /// read or default action through executeAsyncAction starts them. output and manage are
        /// stored without null checks and are used later from timer threads.
        /// </summary>
        public QuarofenDroneAssistantConfig(IDroneOutput output, IDrone manage)
        {
            this.output = output;
            this.manage = manage;

            //读取参数超时定时器，3秒超时
            ReadTimer = new Timer(3000);
            // readTimeout runs on each ReadTimer expiry and decides whether the round succeeded,
            // must be repeated, or has used up its attempts.
            ReadTimer.Elapsed += new ElapsedEventHandler(readTimeout);
            // With AutoReset false the timer fires once per Start. readTimeout calls Stop and
            // Start to arm the next 3 s round. After success or fault it does not restart the
            // timer, which is how a cycle ends.
            ReadTimer.AutoReset = false;
            ReadTimer.Enabled = false;
            //数据发送间隔
            SendTimer = new Timer(800);
            // sendTimer is the only place where the three pending messages are packed and handed
            // to output.
            SendTimer.Elapsed += new ElapsedEventHandler(sendTimer);
            // AutoReset true makes SendTimer repeat every 800 ms until readTimeout or a new action
            // stops it, so sending continues for the whole round and not just once.
            SendTimer.AutoReset = true;
            SendTimer.Enabled = false;
        }

        //写入配置文件
        private void write(QuarofenAssistantApu1 Apu1, QuarofenAssistantApu2 Apu2, QuarofenAssistantImu Imu)
        {
            // The keys and values are paired by position. read and
            // readdef take the values back by position in the file, not by key, so the order of
            // these Add calls must stay in step with the data[] indexes there.
            List<string> keys = new List<string>();
            List<string> values = new List<string>();
            // Convert.ToString of an integer field gives plain decimal text. For example, a
            // subDroneType of 4 becomes "4", which Convert.ToByte in read parses back to 4 at
            // data[0].
            keys.Add("0"); values.Add(Convert.ToString(Apu1.Type.subDroneType));
            // Each of the eight mixer entries m1 to m8 is written as Pitch, Roll, Thr, Yaw, so
            // mixer n occupies list positions 4n-3 to 4n. For example, m2 fills positions 5 to 8,
            // and read takes m2.Pitch from data[5].
            keys.Add("1"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m1.Pitch));
            keys.Add("2"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m1.Roll));
            keys.Add("3"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m1.Thr));
            keys.Add("4"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m1.Yaw));
            keys.Add("5"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m2.Pitch));
            keys.Add("6"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m2.Roll));
            keys.Add("7"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m2.Thr));
            keys.Add("8"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m2.Yaw));
            keys.Add("9"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m3.Pitch));
            keys.Add("10"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m3.Roll));
            keys.Add("11"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m3.Thr));
            keys.Add("12"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m3.Yaw));
            keys.Add("13"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m4.Pitch));
            keys.Add("14"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m4.Roll));
            keys.Add("15"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m4.Thr));
            keys.Add("16"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m4.Yaw));
            keys.Add("17"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m5.Pitch));
            keys.Add("18"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m5.Roll));
            keys.Add("19"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m5.Thr));
            keys.Add("20"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m5.Yaw));
            keys.Add("21"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m6.Pitch));
            keys.Add("22"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m6.Roll));
            keys.Add("23"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m6.Thr));
            keys.Add("24"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m6.Yaw));
            keys.Add("26"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m7.Pitch));
            keys.Add("27"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m7.Roll));
            keys.Add("28"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m7.Thr));
            keys.Add("29"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m7.Yaw));
            keys.Add("30"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m8.Pitch));
            keys.Add("31"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m8.Roll));
            keys.Add("32"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m8.Thr));
            keys.Add("33"); values.Add(Convert.ToString(Apu1.Type.UserDefinedData.m8.Yaw));
            // Negative values keep their sign in the text, so -15 becomes "-15", which the Int16
            // parse in read accepts. The gain block starts at list position 33, right after the 32
            // mixer values and the type byte.
            keys.Add("34"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Base.Pitch));
            keys.Add("35"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Base.Roll));
            keys.Add("36"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Base.Yaw));
            keys.Add("37"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Base.Vert));
            keys.Add("38"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Att.Pitch));
            keys.Add("39"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Att.Roll));
            keys.Add("40"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Att.Yaw));
            keys.Add("41"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Stab.Pitch));
            keys.Add("42"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Stab.Roll));
            keys.Add("43"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Stab.Yaw));
            keys.Add("44"); values.Add(Convert.ToString(Apu1.Gain.foundationGainData.Stab.Vert));
            // The advanced gains follow in Stick, Rotate, Vel and Lp groups. Stick has only Pitch
            // and Roll, and Vel has Pitch, Roll and Vert, so the group sizes are 2, 3, 3 and 4.
            // read must use the same sizes to stay aligned.
            keys.Add("45"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Stick.Pitch));
            keys.Add("46"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Stick.Roll));
            keys.Add("47"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Rotate.Pitch));
            keys.Add("48"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Rotate.Roll));
            keys.Add("49"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Rotate.Yaw));
            keys.Add("50"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Vel.Pitch));
            keys.Add("51"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Vel.Roll));
            keys.Add("52"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Vel.Vert));
            keys.Add("53"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Lp.Pitch));
            keys.Add("54"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Lp.Roll));
            keys.Add("55"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Lp.Yaw));
            keys.Add("56"); values.Add(Convert.ToString(Apu1.Gain.advancesGainData.Lp.Vert));
            // The three speed limits and the two attitude limits close the Apu1 gain block at list
            // positions 56 to 60.
            keys.Add("57"); values.Add(Convert.ToString(Apu1.Gain.speedLimit.MaxLatVert));
            keys.Add("58"); values.Add(Convert.ToString(Apu1.Gain.speedLimit.MaxLonVert));
            keys.Add("59"); values.Add(Convert.ToString(Apu1.Gain.speedLimit.MaxVerVert));
            keys.Add("60"); values.Add(Convert.ToString(Apu1.Gain.attrLimit.PitchLimit));
            keys.Add("61"); values.Add(Convert.ToString(Apu1.Gain.attrLimit.RollLimit));
            // RC channels are written Max, Min, Mid, three per channel, so CH1 to CH8 use list
            // positions 61 to 84. read takes them back in the same order, with CH1.Max at
            // data[61].
            keys.Add("62"); values.Add(Convert.ToString(Apu1.Rc.CH1.Max));
            keys.Add("63"); values.Add(Convert.ToString(Apu1.Rc.CH1.Min));
            keys.Add("64"); values.Add(Convert.ToString(Apu1.Rc.CH1.Mid));
            keys.Add("65"); values.Add(Convert.ToString(Apu1.Rc.CH2.Max));
            keys.Add("66"); values.Add(Convert.ToString(Apu1.Rc.CH2.Min));
            keys.Add("67"); values.Add(Convert.ToString(Apu1.Rc.CH2.Mid));
            keys.Add("68"); values.Add(Convert.ToString(Apu1.Rc.CH3.Max));
            keys.Add("69"); values.Add(Convert.ToString(Apu1.Rc.CH3.Min));
            keys.Add("70"); values.Add(Convert.ToString(Apu1.Rc.CH3.Mid));
            keys.Add("71"); values.Add(Convert.ToString(Apu1.Rc.CH4.Max));
            keys.Add("72"); values.Add(Convert.ToString(Apu1.Rc.CH4.Min));
            keys.Add("73"); values.Add(Convert.ToString(Apu1.Rc.CH4.Mid));
            keys.Add("74"); values.Add(Convert.ToString(Apu1.Rc.CH5.Max));
            keys.Add("75"); values.Add(Convert.ToString(Apu1.Rc.CH5.Min));
            keys.Add("76"); values.Add(Convert.ToString(Apu1.Rc.CH5.Mid));
            keys.Add("77"); values.Add(Convert.ToString(Apu1.Rc.CH6.Max));
            keys.Add("78"); values.Add(Convert.ToString(Apu1.Rc.CH6.Min));
            keys.Add("79"); values.Add(Convert.ToString(Apu1.Rc.CH6.Mid));
            keys.Add("80"); values.Add(Convert.ToString(Apu1.Rc.CH7.Max));
            keys.Add("81"); values.Add(Convert.ToString(Apu1.Rc.CH7.Min));
            keys.Add("82"); values.Add(Convert.ToString(Apu1.Rc.CH7.Mid));
            keys.Add("83"); values.Add(Convert.ToString(Apu1.Rc.CH8.Max));
            keys.Add("84"); values.Add(Convert.ToString(Apu1.Rc.CH8.Min));
            keys.Add("85"); values.Add(Convert.ToString(Apu1.Rc.CH8.Mid));
            // These four Splash values are floats, and Convert.ToString formats them with the
            // current culture. The same culture must be in force when read parses them, or a value
            // written as "2,5" can fail to parse or be read as a different number.
            keys.Add("86"); values.Add(Convert.ToString(Apu2.Splash.SplashSpeed));
            keys.Add("87"); values.Add(Convert.ToString(Apu2.Splash.LandWidth));
            keys.Add("88"); values.Add(Convert.ToString(Apu2.Splash.VelMaxRow));
            keys.Add("89"); values.Add(Convert.ToString(Apu2.Splash.VelMaxColum));
            // Flowmeter is a byte even though it sits among the floats, and read parses it with
            // Convert.ToByte, so its text must be a whole number from 0 to 255.
            keys.Add("90"); values.Add(Convert.ToString(Apu2.Splash.Flowmeter));
            // The Protect, Limit and Volate groups mix byte state fields with Int16 values. Each
            // pair is written state first, then value, and read follows that same order.
            keys.Add("91"); values.Add(Convert.ToString(Apu2.Protect.ProtectHeightState));
            keys.Add("92"); values.Add(Convert.ToString(Apu2.Protect.ProtectHeight));
            keys.Add("93"); values.Add(Convert.ToString(Apu2.Protect.ProtectTimeState));
            keys.Add("94"); values.Add(Convert.ToString(Apu2.Protect.ProtectTime));
            keys.Add("95"); values.Add(Convert.ToString(Apu2.Limit.LimitHeightState));
            keys.Add("96"); values.Add(Convert.ToString(Apu2.Limit.LimitHeight));
            keys.Add("97"); values.Add(Convert.ToString(Apu2.Limit.LimitLengthState));
            keys.Add("98"); values.Add(Convert.ToString(Apu2.Limit.LimitLength));
            keys.Add("99"); values.Add(Convert.ToString(Apu2.Volate.VolateState));
            keys.Add("100"); values.Add(Convert.ToString(Apu2.Volate.WarningVolate1));
            keys.Add("101"); values.Add(Convert.ToString(Apu2.Volate.WarningVolate2));
            keys.Add("102"); values.Add(Convert.ToString(Apu2.Volate.LEDWarning));
            keys.Add("103"); values.Add(Convert.ToString(Apu2.Lance.LanceState));
            keys.Add("104"); values.Add(Convert.ToString(Apu2.Lance.Lance));
            keys.Add("105"); values.Add(Convert.ToString(Apu2.Engin.EngainValue));
            keys.Add("106"); values.Add(Convert.ToString(Apu2.Ele.EleValue));
            keys.Add("107"); values.Add(Convert.ToString(Apu2.Ele.EleCaiState));
            keys.Add("108"); values.Add(Convert.ToString(Apu2.Eng.EngGain));
            keys.Add("109"); values.Add(Convert.ToString(Apu2.Eng.Rpm));
            // Servo calibration channels use a different order from the RC block: Mid, Max, Min,
            // Rev, Type, five per channel. read follows this order for Ch1 to Ch8, so swapping
            // these lines would change which value lands in which field.
            keys.Add("110"); values.Add(Convert.ToString(Apu2.SerCali.Ch1.Mid));
            keys.Add("111"); values.Add(Convert.ToString(Apu2.SerCali.Ch1.Max));
            keys.Add("112"); values.Add(Convert.ToString(Apu2.SerCali.Ch1.Min));
            keys.Add("113"); values.Add(Convert.ToString(Apu2.SerCali.Ch1.Rev));
            keys.Add("114"); values.Add(Convert.ToString(Apu2.SerCali.Ch1.Type));
            keys.Add("115"); values.Add(Convert.ToString(Apu2.SerCali.Ch2.Mid));
            keys.Add("116"); values.Add(Convert.ToString(Apu2.SerCali.Ch2.Max));
            keys.Add("117"); values.Add(Convert.ToString(Apu2.SerCali.Ch2.Min));
            keys.Add("118"); values.Add(Convert.ToString(Apu2.SerCali.Ch2.Rev));
            keys.Add("119"); values.Add(Convert.ToString(Apu2.SerCali.Ch2.Type));
            keys.Add("120"); values.Add(Convert.ToString(Apu2.SerCali.Ch3.Mid));
            keys.Add("121"); values.Add(Convert.ToString(Apu2.SerCali.Ch3.Max));
            keys.Add("122"); values.Add(Convert.ToString(Apu2.SerCali.Ch3.Min));
            keys.Add("123"); values.Add(Convert.ToString(Apu2.SerCali.Ch3.Rev));
            keys.Add("124"); values.Add(Convert.ToString(Apu2.SerCali.Ch3.Type));
            keys.Add("125"); values.Add(Convert.ToString(Apu2.SerCali.Ch4.Mid));
            keys.Add("126"); values.Add(Convert.ToString(Apu2.SerCali.Ch4.Max));
            keys.Add("127"); values.Add(Convert.ToString(Apu2.SerCali.Ch4.Min));
            keys.Add("128"); values.Add(Convert.ToString(Apu2.SerCali.Ch4.Rev));
            keys.Add("129"); values.Add(Convert.ToString(Apu2.SerCali.Ch4.Type));
            keys.Add("130"); values.Add(Convert.ToString(Apu2.SerCali.Ch5.Mid));
            keys.Add("131"); values.Add(Convert.ToString(Apu2.SerCali.Ch5.Max));
            keys.Add("132"); values.Add(Convert.ToString(Apu2.SerCali.Ch5.Min));
            keys.Add("132"); values.Add(Convert.ToString(Apu2.SerCali.Ch5.Rev));
            keys.Add("133"); values.Add(Convert.ToString(Apu2.SerCali.Ch5.Type));
            keys.Add("134"); values.Add(Convert.ToString(Apu2.SerCali.Ch6.Mid));
            keys.Add("135"); values.Add(Convert.ToString(Apu2.SerCali.Ch6.Max));
            keys.Add("136"); values.Add(Convert.ToString(Apu2.SerCali.Ch6.Min));
            keys.Add("137"); values.Add(Convert.ToString(Apu2.SerCali.Ch6.Rev));
            keys.Add("138"); values.Add(Convert.ToString(Apu2.SerCali.Ch6.Type));
            keys.Add("139"); values.Add(Convert.ToString(Apu2.SerCali.Ch7.Mid));
            keys.Add("140"); values.Add(Convert.ToString(Apu2.SerCali.Ch7.Max));
            keys.Add("141"); values.Add(Convert.ToString(Apu2.SerCali.Ch7.Min));
            keys.Add("142"); values.Add(Convert.ToString(Apu2.SerCali.Ch7.Rev));
            keys.Add("142"); values.Add(Convert.ToString(Apu2.SerCali.Ch7.Type));
            keys.Add("144"); values.Add(Convert.ToString(Apu2.SerCali.Ch8.Mid));
            keys.Add("145"); values.Add(Convert.ToString(Apu2.SerCali.Ch8.Max));
            keys.Add("146"); values.Add(Convert.ToString(Apu2.SerCali.Ch8.Min));
            keys.Add("147"); values.Add(Convert.ToString(Apu2.SerCali.Ch8.Rev));
            keys.Add("148"); values.Add(Convert.ToString(Apu2.SerCali.Ch8.Type));
            // SerLatRang, SerLonRang and FreType are bytes and end the Apu2 servo block at list
            // positions 149 to 151.
            keys.Add("149"); values.Add(Convert.ToString(Apu2.SerCali.SerLatRang));
            keys.Add("150"); values.Add(Convert.ToString(Apu2.SerCali.SerLonRang));
            keys.Add("151"); values.Add(Convert.ToString(Apu2.SerCali.FreType));
            // Only the mounting offsets and the lidar switch of the IMU set are stored.
            // Acceleration, gyro, barometer and magnetometer data are not written, so read leaves
            // them at the values the QuarofenAssistantImu constructor gives.
            keys.Add("152"); values.Add(Convert.ToString(Imu.Pos.ImuPosition.XPoint));
            keys.Add("153"); values.Add(Convert.ToString(Imu.Pos.ImuPosition.YPoint));
            keys.Add("154"); values.Add(Convert.ToString(Imu.Pos.ImuPosition.ZPoint));
            keys.Add("155"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.XPoint));
            keys.Add("156"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.YPoint));
            keys.Add("157"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.ZPoint));
            // The GPS block carries an extra APoint and three DGNS offsets after X, Y and Z.
            // Together with the three IMU offsets these fill list positions 152 to 161.
            keys.Add("158"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.APoint));
            keys.Add("159"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.DXPoint));
            keys.Add("160"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.DYPoint));
            keys.Add("161"); values.Add(Convert.ToString(Imu.Pos.GpsPosition.DZPoint));
            keys.Add("162"); values.Add(Convert.ToString(Imu.Lider.LiderState));
            // FlowmeterType is written last and read back from the last index, 163.
            keys.Add("163"); values.Add(Convert.ToString(Apu2.Splash.FlowmeterType));
            //访问配置文件，写入ini格式模式
            writer.WriteConfigToFile(ConfigFile.UserConfigIni, keys, values);
        }

        //读取配置文件
        private bool read(out QuarofenAssistantApu1 Apu1, out QuarofenAssistantApu2 Apu2, out QuarofenAssistantImu Imu)
        {
            // The three objects are created before the file is read, so every out parameter is
            // assigned even when false is returned.
            Apu1 = new QuarofenAssistantApu1();
            Apu2 = new QuarofenAssistantApu2();
            Imu = new QuarofenAssistantImu();
            //访问配置文件，读取ini格式模式
            List<string> variable, data;
            // Only data is used afterwards. variable is filled by ReadConfig but ignored, so the
            // key names in the file play no part in which value goes to which field.
            loader.ReadConfig(out variable, out data);
            // Only a null data list is treated as a read fault. A list with fewer than 164 entries
            // throws ArgumentOutOfRangeException, and text that does not parse throws
            // FormatException or OverflowException from Convert.
            if (data == null)
            {
                // The fault event carries no payload, so a listener cannot tell this missing-data
                // case apart from the other places in this class that raise the same read fault
                // name.
                manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null);
                // On false the three out objects are still the fresh defaults created above, and
                // executeAsyncAction returns without using them.
                return false;
            }
            //解析并填充变量
            Apu1.Type.subDroneType = Convert.ToByte(data[0]);
            // Mixer values must fit in sbyte, from -128 to 127. Convert.ToSByte throws
            // OverflowException outside that range.
            Apu1.Type.UserDefinedData.m1.Pitch = Convert.ToSByte(data[1]);
            Apu1.Type.UserDefinedData.m1.Roll = Convert.ToSByte(data[2]);
            Apu1.Type.UserDefinedData.m1.Thr =  Convert.ToSByte(data[3]);
            Apu1.Type.UserDefinedData.m1.Yaw =  Convert.ToSByte(data[4]);
            Apu1.Type.UserDefinedData.m2.Pitch =Convert.ToSByte(data[5]);
            Apu1.Type.UserDefinedData.m2.Roll =  Convert.ToSByte(data[6]);
            Apu1.Type.UserDefinedData.m2.Thr = Convert.ToSByte(data[7]);
            Apu1.Type.UserDefinedData.m2.Yaw =  Convert.ToSByte(data[8]);
            Apu1.Type.UserDefinedData.m3.Pitch =Convert.ToSByte(data[9]);
            Apu1.Type.UserDefinedData.m3.Roll =  Convert.ToSByte(data[10]);
            Apu1.Type.UserDefinedData.m3.Thr =  Convert.ToSByte(data[11]);
            Apu1.Type.UserDefinedData.m3.Yaw =  Convert.ToSByte(data[12]);
            Apu1.Type.UserDefinedData.m4.Pitch = Convert.ToSByte(data[13]);
            Apu1.Type.UserDefinedData.m4.Roll =  Convert.ToSByte(data[14]);
            Apu1.Type.UserDefinedData.m4.Thr = Convert.ToSByte(data[15]);
            Apu1.Type.UserDefinedData.m4.Yaw =  Convert.ToSByte(data[16]);
            Apu1.Type.UserDefinedData.m5.Pitch = Convert.ToSByte(data[17]);
            Apu1.Type.UserDefinedData.m5.Roll =  Convert.ToSByte(data[18]);
            Apu1.Type.UserDefinedData.m5.Thr =  Convert.ToSByte(data[19]);
            Apu1.Type.UserDefinedData.m5.Yaw =  Convert.ToSByte(data[20]);
            Apu1.Type.UserDefinedData.m6.Pitch =Convert.ToSByte(data[21]);
            Apu1.Type.UserDefinedData.m6.Roll =  Convert.ToSByte(data[22]);
            Apu1.Type.UserDefinedData.m6.Thr =  Convert.ToSByte(data[23]);
            Apu1.Type.UserDefinedData.m6.Yaw =  Convert.ToSByte(data[24]);
            Apu1.Type.UserDefinedData.m7.Pitch =Convert.ToSByte(data[25]);
            Apu1.Type.UserDefinedData.m7.Roll =  Convert.ToSByte(data[26]);
            Apu1.Type.UserDefinedData.m7.Thr =  Convert.ToSByte(data[27]);
            Apu1.Type.UserDefinedData.m7.Yaw =  Convert.ToSByte(data[28]);
            Apu1.Type.UserDefinedData.m8.Pitch =Convert.ToSByte(data[29]);
            Apu1.Type.UserDefinedData.m8.Roll =  Convert.ToSByte(data[30]);
            Apu1.Type.UserDefinedData.m8.Thr = Convert.ToSByte(data[31]);
            Apu1.Type.UserDefinedData.m8.Yaw =  Convert.ToSByte(data[32]);
            // Gains, limits and channel values must fit in Int16, from -32768 to 32767.
            Apu1.Gain.foundationGainData.Base.Pitch = Convert.ToInt16(data[33]);
            Apu1.Gain.foundationGainData.Base.Roll = Convert.ToInt16(data[34]);
            Apu1.Gain.foundationGainData.Base.Yaw = Convert.ToInt16(data[35]);
            Apu1.Gain.foundationGainData.Base.Vert = Convert.ToInt16(data[36]);
            Apu1.Gain.foundationGainData.Att.Pitch = Convert.ToInt16(data[37]);
            Apu1.Gain.foundationGainData.Att.Roll = Convert.ToInt16(data[38]);
            Apu1.Gain.foundationGainData.Att.Yaw = Convert.ToInt16(data[39]);
            Apu1.Gain.foundationGainData.Stab.Pitch = Convert.ToInt16(data[40]);
            Apu1.Gain.foundationGainData.Stab.Roll = Convert.ToInt16(data[41]);
            Apu1.Gain.foundationGainData.Stab.Yaw = Convert.ToInt16(data[42]);
            Apu1.Gain.foundationGainData.Stab.Vert = Convert.ToInt16(data[43]);
            Apu1.Gain.advancesGainData.Stick.Pitch = Convert.ToInt16(data[44]);
            Apu1.Gain.advancesGainData.Stick.Roll = Convert.ToInt16(data[45]);
            Apu1.Gain.advancesGainData.Rotate.Pitch = Convert.ToInt16(data[46]);
            Apu1.Gain.advancesGainData.Rotate.Roll = Convert.ToInt16(data[47]);
            Apu1.Gain.advancesGainData.Rotate.Yaw = Convert.ToInt16(data[48]);
            Apu1.Gain.advancesGainData.Vel.Pitch = Convert.ToInt16(data[49]);
            Apu1.Gain.advancesGainData.Vel.Roll = Convert.ToInt16(data[50]);
            Apu1.Gain.advancesGainData.Vel.Vert = Convert.ToInt16(data[51]);
            Apu1.Gain.advancesGainData.Lp.Pitch = Convert.ToInt16(data[52]);
            Apu1.Gain.advancesGainData.Lp.Roll = Convert.ToInt16(data[53]);
            Apu1.Gain.advancesGainData.Lp.Yaw = Convert.ToInt16(data[54]);
            Apu1.Gain.advancesGainData.Lp.Vert = Convert.ToInt16(data[55]);
            Apu1.Gain.speedLimit.MaxLatVert = Convert.ToInt16(data[56]);
            Apu1.Gain.speedLimit.MaxLonVert = Convert.ToInt16(data[57]);
            Apu1.Gain.speedLimit.MaxVerVert = Convert.ToInt16(data[58]);
            Apu1.Gain.attrLimit.PitchLimit = Convert.ToInt16(data[59]);
            Apu1.Gain.attrLimit.RollLimit = Convert.ToInt16(data[60]);
            // data[61] is CH1.Max, which matches the Max, Min, Mid order in which write emits each
            // RC channel.
            Apu1.Rc.CH1.Max = Convert.ToInt16(data[61]);
            Apu1.Rc.CH1.Min = Convert.ToInt16(data[62]);
            Apu1.Rc.CH1.Mid = Convert.ToInt16(data[63]);
            Apu1.Rc.CH2.Max = Convert.ToInt16(data[64]);
            Apu1.Rc.CH2.Min = Convert.ToInt16(data[65]);
            Apu1.Rc.CH2.Mid = Convert.ToInt16(data[66]);
            Apu1.Rc.CH3.Max = Convert.ToInt16(data[67]);
            Apu1.Rc.CH3.Min = Convert.ToInt16(data[68]);
            Apu1.Rc.CH3.Mid = Convert.ToInt16(data[69]);
            Apu1.Rc.CH4.Max = Convert.ToInt16(data[70]);
            Apu1.Rc.CH4.Min = Convert.ToInt16(data[71]);
            Apu1.Rc.CH4.Mid = Convert.ToInt16(data[72]);
            Apu1.Rc.CH5.Max = Convert.ToInt16(data[73]);
            Apu1.Rc.CH5.Min = Convert.ToInt16(data[74]);
            Apu1.Rc.CH5.Mid = Convert.ToInt16(data[75]);
            Apu1.Rc.CH6.Max = Convert.ToInt16(data[76]);
            Apu1.Rc.CH6.Min = Convert.ToInt16(data[77]);
            Apu1.Rc.CH6.Mid = Convert.ToInt16(data[78]);
            Apu1.Rc.CH7.Max = Convert.ToInt16(data[79]);
            Apu1.Rc.CH7.Min = Convert.ToInt16(data[80]);
            Apu1.Rc.CH7.Mid = Convert.ToInt16(data[81]);
            Apu1.Rc.CH8.Max = Convert.ToInt16(data[82]);
            Apu1.Rc.CH8.Min = Convert.ToInt16(data[83]);
            // CH8.Mid at data[84] is the last Apu1 entry, and data[85] starts the Apu2 block.
            Apu1.Rc.CH8.Mid = Convert.ToInt16(data[84]);
            // Convert.ToSingle parses with the current culture, so the decimal separator in the
            // file must match the culture the program runs under.
            Apu2.Splash.SplashSpeed = Convert.ToSingle(data[85]);
            Apu2.Splash.LandWidth = Convert.ToSingle(data[86]);
            Apu2.Splash.VelMaxRow = Convert.ToSingle(data[87]);
            Apu2.Splash.VelMaxColum = Convert.ToSingle(data[88]);
            // Flowmeter is parsed as a byte between the floats, so text such as "1.5" at this
            // index throws FormatException, even though the neighbouring entries accept decimals.
            Apu2.Splash.Flowmeter = Convert.ToByte(data[89]);
            Apu2.Protect.ProtectHeightState = Convert.ToByte(data[90]);
            // ProtectHeight, ProtectTime, LimitHeight and LimitLength are Int16. A value outside
            // -32768 to 32767 throws OverflowException, which leaves read and executeAsyncAction
            // before the state is changed or any timer starts.
            Apu2.Protect.ProtectHeight = Convert.ToInt16(data[91]);
            Apu2.Protect.ProtectTimeState = Convert.ToByte(data[92]);
            Apu2.Protect.ProtectTime = Convert.ToInt16(data[93]);
            Apu2.Limit.LimitHeightState = Convert.ToByte(data[94]);
            Apu2.Limit.LimitHeight = Convert.ToInt16(data[95]);
            Apu2.Limit.LimitLengthState = Convert.ToByte(data[96]);
            Apu2.Limit.LimitLength = Convert.ToInt16(data[97]);
            Apu2.Volate.VolateState = Convert.ToByte(data[98]);
            Apu2.Volate.WarningVolate1 = Convert.ToInt16(data[99]);
            Apu2.Volate.WarningVolate2 = Convert.ToInt16(data[100]);
            // LEDWarning ends the voltage group at data[101]. Lance follows as a state byte at
            // data[102] and an Int16 value at data[103].
            Apu2.Volate.LEDWarning = Convert.ToByte(data[101]);
            Apu2.Lance.LanceState = Convert.ToByte(data[102]);
            Apu2.Lance.Lance = Convert.ToInt16(data[103]);
            Apu2.Engin.EngainValue = Convert.ToInt16(data[104]);
            Apu2.Ele.EleValue = Convert.ToInt16(data[105]);
            Apu2.Ele.EleCaiState = Convert.ToByte(data[106]);
            // EngGain is a byte while the next value, Rpm, is Int16, so a gain above 255 throws
            // even though the same number would be accepted for Rpm.
            Apu2.Eng.EngGain = Convert.ToByte(data[107]);
            Apu2.Eng.Rpm = Convert.ToInt16(data[108]);
            // From here the servo channels are read Mid, Max, Min, Rev, Type, five indexes per
            // channel, so channel n starts at data[104 + 5n]. For example, Ch2 starts at data[114]
            // and Ch8 at data[144].
            Apu2.SerCali.Ch1.Mid = Convert.ToInt16(data[109]);
            Apu2.SerCali.Ch1.Max = Convert.ToInt16(data[110]);
            Apu2.SerCali.Ch1.Min = Convert.ToInt16(data[111]);
            Apu2.SerCali.Ch1.Rev = Convert.ToByte(data[112]);
            Apu2.SerCali.Ch1.Type = Convert.ToByte(data[113]);
            Apu2.SerCali.Ch2.Mid = Convert.ToInt16(data[114]);
            Apu2.SerCali.Ch2.Max = Convert.ToInt16(data[115]);
            Apu2.SerCali.Ch2.Min = Convert.ToInt16(data[116]);
            Apu2.SerCali.Ch2.Rev = Convert.ToByte(data[117]);
            Apu2.SerCali.Ch2.Type = Convert.ToByte(data[118]);
            Apu2.SerCali.Ch3.Mid = Convert.ToInt16(data[119]);
            Apu2.SerCali.Ch3.Max = Convert.ToInt16(data[120]);
            Apu2.SerCali.Ch3.Min = Convert.ToInt16(data[121]);
            Apu2.SerCali.Ch3.Rev = Convert.ToByte(data[122]);
            Apu2.SerCali.Ch3.Type = Convert.ToByte(data[123]);
            Apu2.SerCali.Ch4.Mid = Convert.ToInt16(data[124]);
            Apu2.SerCali.Ch4.Max = Convert.ToInt16(data[125]);
            Apu2.SerCali.Ch4.Min = Convert.ToInt16(data[126]);
            Apu2.SerCali.Ch4.Rev = Convert.ToByte(data[127]);
            Apu2.SerCali.Ch4.Type = Convert.ToByte(data[128]);
            Apu2.SerCali.Ch5.Mid = Convert.ToInt16(data[129]);
            Apu2.SerCali.Ch5.Max = Convert.ToInt16(data[130]);
            Apu2.SerCali.Ch5.Min = Convert.ToInt16(data[131]);
            Apu2.SerCali.Ch5.Rev = Convert.ToByte(data[132]);
            Apu2.SerCali.Ch5.Type = Convert.ToByte(data[133]);
            Apu2.SerCali.Ch6.Mid = Convert.ToInt16(data[134]);
            Apu2.SerCali.Ch6.Max = Convert.ToInt16(data[135]);
            Apu2.SerCali.Ch6.Min = Convert.ToInt16(data[136]);
            Apu2.SerCali.Ch6.Rev = Convert.ToByte(data[137]);
            Apu2.SerCali.Ch6.Type = Convert.ToByte(data[138]);
            Apu2.SerCali.Ch7.Mid = Convert.ToInt16(data[139]);
            Apu2.SerCali.Ch7.Max = Convert.ToInt16(data[140]);
            Apu2.SerCali.Ch7.Min = Convert.ToInt16(data[141]);
            Apu2.SerCali.Ch7.Rev = Convert.ToByte(data[142]);
            Apu2.SerCali.Ch7.Type = Convert.ToByte(data[143]);
            Apu2.SerCali.Ch8.Mid = Convert.ToInt16(data[144]);
            Apu2.SerCali.Ch8.Max = Convert.ToInt16(data[145]);
            Apu2.SerCali.Ch8.Min = Convert.ToInt16(data[146]);
            Apu2.SerCali.Ch8.Rev = Convert.ToByte(data[147]);
            Apu2.SerCali.Ch8.Type = Convert.ToByte(data[148]);
            Apu2.SerCali.SerLatRang = Convert.ToByte(data[149]);
            Apu2.SerCali.SerLonRang = Convert.ToByte(data[150]);
            Apu2.SerCali.FreType = Convert.ToByte(data[151]);
            // The IMU offsets are Int16 and fill only the Pos and Lider parts of Imu. Every other
            // part of Imu keeps the values set by its constructor.
            Imu.Pos.ImuPosition.XPoint = Convert.ToInt16(data[152]);
            Imu.Pos.ImuPosition.YPoint = Convert.ToInt16(data[153]);
            Imu.Pos.ImuPosition.ZPoint = Convert.ToInt16(data[154]);
            Imu.Pos.GpsPosition.XPoint = Convert.ToInt16(data[155]);
            Imu.Pos.GpsPosition.YPoint = Convert.ToInt16(data[156]);
            Imu.Pos.GpsPosition.ZPoint = Convert.ToInt16(data[157]);
            Imu.Pos.GpsPosition.APoint = Convert.ToInt16(data[158]);
            Imu.Pos.GpsPosition.DXPoint = Convert.ToInt16(data[159]);
            Imu.Pos.GpsPosition.DYPoint = Convert.ToInt16(data[160]);
            Imu.Pos.GpsPosition.DZPoint = Convert.ToInt16(data[161]);
            // LiderState is a byte, so a lidar value outside 0 to 255 throws OverflowException.
            Imu.Lider.LiderState = Convert.ToByte(data[162]);
            // FlowmeterType comes from the last index, 163, which matches its position at the end
            // of write.
            Apu2.Splash.FlowmeterType = Convert.ToInt16(data[163]);
            // This return is reached only after all 164 entries parse. An exception at any index
            // leaves the method, so the caller never receives a partly filled set.
            return true;
        }

        //读取配置文件
        private bool readdef(out QuarofenAssistantApu1 Apu1, out QuarofenAssistantApu2 Apu2, out QuarofenAssistantImu Imu)
        {
            // The out objects are created first so that readdef, like read, assigns every out
            // parameter before it can return false.
            Apu1 = new QuarofenAssistantApu1();
            Apu2 = new QuarofenAssistantApu2();
            Imu = new QuarofenAssistantImu();
            //访问配置文件，读取ini格式模式
            List<string> variable, data;
            // This is the same parsing as read, applied to DefConfig.ini. The index layout must
            // match the layout that write produces.
            defloader.ReadConfig(out variable, out data);
            // A default file that gives no data raises the same read fault event name as read, so
            // listeners see no difference between the two sources.
            if (data == null)
            {
                manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null);
                return false;
            }
            //解析并填充变量
            Apu1.Type.subDroneType = Convert.ToByte(data[0]);
            // From here each index is converted exactly as in read. A change to the layout or the
            // field types must be made in write, read and readdef together, or one of the three
            // files will be parsed with shifted values.
            Apu1.Type.UserDefinedData.m1.Pitch = Convert.ToSByte(data[1]);
            Apu1.Type.UserDefinedData.m1.Roll = Convert.ToSByte(data[2]);
            Apu1.Type.UserDefinedData.m1.Thr = Convert.ToSByte(data[3]);
            Apu1.Type.UserDefinedData.m1.Yaw = Convert.ToSByte(data[4]);
            Apu1.Type.UserDefinedData.m2.Pitch = Convert.ToSByte(data[5]);
            Apu1.Type.UserDefinedData.m2.Roll = Convert.ToSByte(data[6]);
            Apu1.Type.UserDefinedData.m2.Thr = Convert.ToSByte(data[7]);
            Apu1.Type.UserDefinedData.m2.Yaw = Convert.ToSByte(data[8]);
            Apu1.Type.UserDefinedData.m3.Pitch = Convert.ToSByte(data[9]);
            Apu1.Type.UserDefinedData.m3.Roll = Convert.ToSByte(data[10]);
            Apu1.Type.UserDefinedData.m3.Thr = Convert.ToSByte(data[11]);
            Apu1.Type.UserDefinedData.m3.Yaw = Convert.ToSByte(data[12]);
            Apu1.Type.UserDefinedData.m4.Pitch = Convert.ToSByte(data[13]);
            Apu1.Type.UserDefinedData.m4.Roll = Convert.ToSByte(data[14]);
            Apu1.Type.UserDefinedData.m4.Thr = Convert.ToSByte(data[15]);
            Apu1.Type.UserDefinedData.m4.Yaw = Convert.ToSByte(data[16]);
            Apu1.Type.UserDefinedData.m5.Pitch = Convert.ToSByte(data[17]);
            Apu1.Type.UserDefinedData.m5.Roll = Convert.ToSByte(data[18]);
            Apu1.Type.UserDefinedData.m5.Thr = Convert.ToSByte(data[19]);
            Apu1.Type.UserDefinedData.m5.Yaw = Convert.ToSByte(data[20]);
            Apu1.Type.UserDefinedData.m6.Pitch = Convert.ToSByte(data[21]);
            Apu1.Type.UserDefinedData.m6.Roll = Convert.ToSByte(data[22]);
            Apu1.Type.UserDefinedData.m6.Thr = Convert.ToSByte(data[23]);
            Apu1.Type.UserDefinedData.m6.Yaw = Convert.ToSByte(data[24]);
            Apu1.Type.UserDefinedData.m7.Pitch = Convert.ToSByte(data[25]);
            Apu1.Type.UserDefinedData.m7.Roll = Convert.ToSByte(data[26]);
            Apu1.Type.UserDefinedData.m7.Thr = Convert.ToSByte(data[27]);
            Apu1.Type.UserDefinedData.m7.Yaw = Convert.ToSByte(data[28]);
            Apu1.Type.UserDefinedData.m8.Pitch = Convert.ToSByte(data[29]);
            Apu1.Type.UserDefinedData.m8.Roll = Convert.ToSByte(data[30]);
            Apu1.Type.UserDefinedData.m8.Thr = Convert.ToSByte(data[31]);
            Apu1.Type.UserDefinedData.m8.Yaw = Convert.ToSByte(data[32]);
            // Gains, limits and RC channel values have the same Int16 range rules here as in read.
            Apu1.Gain.foundationGainData.Base.Pitch = Convert.ToInt16(data[33]);
            Apu1.Gain.foundationGainData.Base.Roll = Convert.ToInt16(data[34]);
            Apu1.Gain.foundationGainData.Base.Yaw = Convert.ToInt16(data[35]);
            Apu1.Gain.foundationGainData.Base.Vert = Convert.ToInt16(data[36]);
            Apu1.Gain.foundationGainData.Att.Pitch = Convert.ToInt16(data[37]);
            Apu1.Gain.foundationGainData.Att.Roll = Convert.ToInt16(data[38]);
            Apu1.Gain.foundationGainData.Att.Yaw = Convert.ToInt16(data[39]);
            Apu1.Gain.foundationGainData.Stab.Pitch = Convert.ToInt16(data[40]);
            Apu1.Gain.foundationGainData.Stab.Roll = Convert.ToInt16(data[41]);
            Apu1.Gain.foundationGainData.Stab.Yaw = Convert.ToInt16(data[42]);
            Apu1.Gain.foundationGainData.Stab.Vert = Convert.ToInt16(data[43]);
            Apu1.Gain.advancesGainData.Stick.Pitch = Convert.ToInt16(data[44]);
            Apu1.Gain.advancesGainData.Stick.Roll = Convert.ToInt16(data[45]);
            Apu1.Gain.advancesGainData.Rotate.Pitch = Convert.ToInt16(data[46]);
            Apu1.Gain.advancesGainData.Rotate.Roll = Convert.ToInt16(data[47]);
            Apu1.Gain.advancesGainData.Rotate.Yaw = Convert.ToInt16(data[48]);
            Apu1.Gain.advancesGainData.Vel.Pitch = Convert.ToInt16(data[49]);
            Apu1.Gain.advancesGainData.Vel.Roll = Convert.ToInt16(data[50]);
            Apu1.Gain.advancesGainData.Vel.Vert = Convert.ToInt16(data[51]);
            Apu1.Gain.advancesGainData.Lp.Pitch = Convert.ToInt16(data[52]);
            Apu1.Gain.advancesGainData.Lp.Roll = Convert.ToInt16(data[53]);
            Apu1.Gain.advancesGainData.Lp.Yaw = Convert.ToInt16(data[54]);
            Apu1.Gain.advancesGainData.Lp.Vert = Convert.ToInt16(data[55]);
            Apu1.Gain.speedLimit.MaxLatVert = Convert.ToInt16(data[56]);
            Apu1.Gain.speedLimit.MaxLonVert = Convert.ToInt16(data[57]);
            Apu1.Gain.speedLimit.MaxVerVert = Convert.ToInt16(data[58]);
            Apu1.Gain.attrLimit.PitchLimit = Convert.ToInt16(data[59]);
            Apu1.Gain.attrLimit.RollLimit = Convert.ToInt16(data[60]);
            Apu1.Rc.CH1.Max = Convert.ToInt16(data[61]);
            Apu1.Rc.CH1.Min = Convert.ToInt16(data[62]);
            Apu1.Rc.CH1.Mid = Convert.ToInt16(data[63]);
            Apu1.Rc.CH2.Max = Convert.ToInt16(data[64]);
            Apu1.Rc.CH2.Min = Convert.ToInt16(data[65]);
            Apu1.Rc.CH2.Mid = Convert.ToInt16(data[66]);
            Apu1.Rc.CH3.Max = Convert.ToInt16(data[67]);
            Apu1.Rc.CH3.Min = Convert.ToInt16(data[68]);
            Apu1.Rc.CH3.Mid = Convert.ToInt16(data[69]);
            Apu1.Rc.CH4.Max = Convert.ToInt16(data[70]);
            Apu1.Rc.CH4.Min = Convert.ToInt16(data[71]);
            Apu1.Rc.CH4.Mid = Convert.ToInt16(data[72]);
            Apu1.Rc.CH5.Max = Convert.ToInt16(data[73]);
            Apu1.Rc.CH5.Min = Convert.ToInt16(data[74]);
            Apu1.Rc.CH5.Mid = Convert.ToInt16(data[75]);
            Apu1.Rc.CH6.Max = Convert.ToInt16(data[76]);
            Apu1.Rc.CH6.Min = Convert.ToInt16(data[77]);
            Apu1.Rc.CH6.Mid = Convert.ToInt16(data[78]);
            Apu1.Rc.CH7.Max = Convert.ToInt16(data[79]);
            Apu1.Rc.CH7.Min = Convert.ToInt16(data[80]);
            Apu1.Rc.CH7.Mid = Convert.ToInt16(data[81]);
            Apu1.Rc.CH8.Max = Convert.ToInt16(data[82]);
            Apu1.Rc.CH8.Min = Convert.ToInt16(data[83]);
            Apu1.Rc.CH8.Mid = Convert.ToInt16(data[84]);
            // These floats parse with the current culture, as in read, so DefConfig.ini must use
            // the running culture's decimal separator.
            Apu2.Splash.SplashSpeed = Convert.ToSingle(data[85]);
            Apu2.Splash.LandWidth = Convert.ToSingle(data[86]);
            Apu2.Splash.VelMaxRow = Convert.ToSingle(data[87]);
            Apu2.Splash.VelMaxColum = Convert.ToSingle(data[88]);
            Apu2.Splash.Flowmeter = Convert.ToByte(data[89]);
            Apu2.Protect.ProtectHeightState = Convert.ToByte(data[90]);
            Apu2.Protect.ProtectHeight = Convert.ToInt16(data[91]);
            Apu2.Protect.ProtectTimeState = Convert.ToByte(data[92]);
            Apu2.Protect.ProtectTime = Convert.ToInt16(data[93]);
            Apu2.Limit.LimitHeightState = Convert.ToByte(data[94]);
            Apu2.Limit.LimitHeight = Convert.ToInt16(data[95]);
            Apu2.Limit.LimitLengthState = Convert.ToByte(data[96]);
            Apu2.Limit.LimitLength = Convert.ToInt16(data[97]);
            Apu2.Volate.VolateState = Convert.ToByte(data[98]);
            Apu2.Volate.WarningVolate1 = Convert.ToInt16(data[99]);
            Apu2.Volate.WarningVolate2 = Convert.ToInt16(data[100]);
            Apu2.Volate.LEDWarning = Convert.ToByte(data[101]);
            Apu2.Lance.LanceState = Convert.ToByte(data[102]);
            Apu2.Lance.Lance = Convert.ToInt16(data[103]);
            Apu2.Engin.EngainValue = Convert.ToInt16(data[104]);
            Apu2.Ele.EleValue = Convert.ToInt16(data[105]);
            Apu2.Ele.EleCaiState = Convert.ToByte(data[106]);
            Apu2.Eng.EngGain = Convert.ToByte(data[107]);
            Apu2.Eng.Rpm = Convert.ToInt16(data[108]);
            Apu2.SerCali.Ch1.Mid = Convert.ToInt16(data[109]);
            Apu2.SerCali.Ch1.Max = Convert.ToInt16(data[110]);
            Apu2.SerCali.Ch1.Min = Convert.ToInt16(data[111]);
            Apu2.SerCali.Ch1.Rev = Convert.ToByte(data[112]);
            Apu2.SerCali.Ch1.Type = Convert.ToByte(data[113]);
            Apu2.SerCali.Ch2.Mid = Convert.ToInt16(data[114]);
            Apu2.SerCali.Ch2.Max = Convert.ToInt16(data[115]);
            Apu2.SerCali.Ch2.Min = Convert.ToInt16(data[116]);
            Apu2.SerCali.Ch2.Rev = Convert.ToByte(data[117]);
            Apu2.SerCali.Ch2.Type = Convert.ToByte(data[118]);
            Apu2.SerCali.Ch3.Mid = Convert.ToInt16(data[119]);
            Apu2.SerCali.Ch3.Max = Convert.ToInt16(data[120]);
            Apu2.SerCali.Ch3.Min = Convert.ToInt16(data[121]);
            Apu2.SerCali.Ch3.Rev = Convert.ToByte(data[122]);
            Apu2.SerCali.Ch3.Type = Convert.ToByte(data[123]);
            Apu2.SerCali.Ch4.Mid = Convert.ToInt16(data[124]);
            Apu2.SerCali.Ch4.Max = Convert.ToInt16(data[125]);
            Apu2.SerCali.Ch4.Min = Convert.ToInt16(data[126]);
            Apu2.SerCali.Ch4.Rev = Convert.ToByte(data[127]);
            Apu2.SerCali.Ch4.Type = Convert.ToByte(data[128]);
            Apu2.SerCali.Ch5.Mid = Convert.ToInt16(data[129]);
            Apu2.SerCali.Ch5.Max = Convert.ToInt16(data[130]);
            Apu2.SerCali.Ch5.Min = Convert.ToInt16(data[131]);
            Apu2.SerCali.Ch5.Rev = Convert.ToByte(data[132]);
            Apu2.SerCali.Ch5.Type = Convert.ToByte(data[133]);
            Apu2.SerCali.Ch6.Mid = Convert.ToInt16(data[134]);
            Apu2.SerCali.Ch6.Max = Convert.ToInt16(data[135]);
            Apu2.SerCali.Ch6.Min = Convert.ToInt16(data[136]);
            Apu2.SerCali.Ch6.Rev = Convert.ToByte(data[137]);
            Apu2.SerCali.Ch6.Type = Convert.ToByte(data[138]);
            Apu2.SerCali.Ch7.Mid = Convert.ToInt16(data[139]);
            Apu2.SerCali.Ch7.Max = Convert.ToInt16(data[140]);
            Apu2.SerCali.Ch7.Min = Convert.ToInt16(data[141]);
            Apu2.SerCali.Ch7.Rev = Convert.ToByte(data[142]);
            Apu2.SerCali.Ch7.Type = Convert.ToByte(data[143]);
            Apu2.SerCali.Ch8.Mid = Convert.ToInt16(data[144]);
            Apu2.SerCali.Ch8.Max = Convert.ToInt16(data[145]);
            Apu2.SerCali.Ch8.Min = Convert.ToInt16(data[146]);
            Apu2.SerCali.Ch8.Rev = Convert.ToByte(data[147]);
            Apu2.SerCali.Ch8.Type = Convert.ToByte(data[148]);
            Apu2.SerCali.SerLatRang = Convert.ToByte(data[149]);
            Apu2.SerCali.SerLonRang = Convert.ToByte(data[150]);
            Apu2.SerCali.FreType = Convert.ToByte(data[151]);
            // The IMU and GPS offsets fill data[152] to data[161], as in read.
            Imu.Pos.ImuPosition.XPoint = Convert.ToInt16(data[152]);
            Imu.Pos.ImuPosition.YPoint = Convert.ToInt16(data[153]);
            Imu.Pos.ImuPosition.ZPoint = Convert.ToInt16(data[154]);
            Imu.Pos.GpsPosition.XPoint = Convert.ToInt16(data[155]);
            Imu.Pos.GpsPosition.YPoint = Convert.ToInt16(data[156]);
            Imu.Pos.GpsPosition.ZPoint = Convert.ToInt16(data[157]);
            Imu.Pos.GpsPosition.APoint = Convert.ToInt16(data[158]);
            Imu.Pos.GpsPosition.DXPoint = Convert.ToInt16(data[159]);
            Imu.Pos.GpsPosition.DYPoint = Convert.ToInt16(data[160]);
            Imu.Pos.GpsPosition.DZPoint = Convert.ToInt16(data[161]);
            Imu.Lider.LiderState = Convert.ToByte(data[162]);
            // FlowmeterType is the last entry, data[163], so the default file needs at least 164
            // values. With exactly 163 entries, every earlier line succeeds and only this one
            // throws ArgumentOutOfRangeException.
            Apu2.Splash.FlowmeterType = Convert.ToInt16(data[163]);
            // As with read, reaching this return means every default value parsed without an
            // exception.
            return true;
        }

        //判断IMUstate参数
        private bool EqImudata(GCSToIMU msg, GCSToIMU msg1)
        {
            // Only the fields kept in the ini file are compared. Live readings such as acc, gyro,
            // baro, magnetometer, version and GUID are left out, so the echo can still match while
            // those values change.
            if (msg.xImu != msg1.xImu)
                return false;
            if (msg.yImu != msg1.yImu)
                return false;
            if (msg.zImu != msg1.zImu)
                return false;
            // The GPS offsets follow the IMU offsets. All are compared with exact equality, so the
            // echo must carry the same numbers that were sent.
            if (msg.xGPS != msg1.xGPS)
                return false;
            if (msg.yGPS != msg1.yGPS)
                return false;
            if (msg.zGPS != msg1.zGPS)
                return false;
            if (msg.aGPS != msg1.aGPS)
                return false;
            if (msg.xGPS_DGNS != msg1.xGPS_DGNS)
                return false;
            if (msg.yGPS_DGNS != msg1.yGPS_DGNS)
                return false;
            if (msg.zGPS_DGNS != msg1.zGPS_DGNS)
                return false;
            // LidarEnableFlag is the only lidar field compared. LidarStateControl and alt_lsr are
            // sent but not checked here.
            if (msg.LidarEnableFlag != msg1.LidarEnableFlag)
                return false;
            // true means every listed field matched. The first mismatch returns false without
            // checking the rest.
            return true;
        }
        //判断Apu1state参数
        private bool EqApu1data(GCSToAPU1 msg, GCSToAPU1 msg1)
        {
            // Every m_ and CH field that comes from the file must match exactly, or the set is not
            // confirmed.
            if (msg.m_Copter_Type != msg1.m_Copter_Type)
                return false;
            // The mixer section compares all 32 entries: M1 to M8, each with Pitch, Roll, Thr and
            // Yaw.
            if (msg.m_M1_Pitch != msg1.m_M1_Pitch)
                return false;
            if (msg.m_M1_Roll != msg1.m_M1_Roll)
                return false;
            if (msg.m_M1_Thr != msg1.m_M1_Thr)
                return false;
            if (msg.m_M1_Yaw != msg1.m_M1_Yaw)
                return false;
            if (msg.m_M2_Pitch != msg1.m_M2_Pitch)
                return false;
            if (msg.m_M2_Roll != msg1.m_M2_Roll)
                return false;
            if (msg.m_M2_Thr != msg1.m_M2_Thr)
                return false;
            if (msg.m_M2_Yaw != msg1.m_M2_Yaw)
                return false;
            if (msg.m_M3_Pitch != msg1.m_M3_Pitch)
                return false;
            if (msg.m_M3_Roll != msg1.m_M3_Roll)
                return false;
            if (msg.m_M3_Thr != msg1.m_M3_Thr)
                return false;
            if (msg.m_M3_Yaw != msg1.m_M3_Yaw)
                return false;
            if (msg.m_M4_Pitch != msg1.m_M4_Pitch)
                return false;
            if (msg.m_M4_Roll != msg1.m_M4_Roll)
                return false;
            if (msg.m_M4_Thr != msg1.m_M4_Thr)
                return false;
            if (msg.m_M4_Yaw != msg1.m_M4_Yaw)
                return false;
            if (msg.m_M5_Pitch != msg1.m_M5_Pitch)
                return false;
            if (msg.m_M5_Roll != msg1.m_M5_Roll)
                return false;
            if (msg.m_M5_Thr != msg1.m_M5_Thr)
                return false;
            if (msg.m_M5_Yaw != msg1.m_M5_Yaw)
                return false;
            if (msg.m_M6_Pitch != msg1.m_M6_Pitch)
                return false;
            if (msg.m_M6_Roll != msg1.m_M6_Roll)
                return false;
            if (msg.m_M6_Thr != msg1.m_M6_Thr)
                return false;
            if (msg.m_M6_Yaw != msg1.m_M6_Yaw)
                return false;
            if (msg.m_M7_Pitch != msg1.m_M7_Pitch)
                return false;
            if (msg.m_M7_Roll != msg1.m_M7_Roll)
                return false;
            if (msg.m_M7_Thr != msg1.m_M7_Thr)
                return false;
            if (msg.m_M7_Yaw != msg1.m_M7_Yaw)
                return false;
            if (msg.m_M8_Pitch != msg1.m_M8_Pitch)
                return false;
            if (msg.m_M8_Roll != msg1.m_M8_Roll)
                return false;
            if (msg.m_M8_Thr != msg1.m_M8_Thr)
                return false;
            if (msg.m_M8_Yaw != msg1.m_M8_Yaw)
                return false;
            // Base gains are compared first, then Att and Stab, in the same grouping that
            // processApu1data fills from data[33] to data[43].
            if (msg.m_base_gain_pitch != msg1.m_base_gain_pitch)
                return false;
            if (msg.m_base_gain_roll != msg1.m_base_gain_roll)
                return false;
            if (msg.m_base_gain_yaw != msg1.m_base_gain_yaw)
                return false;
            if (msg.m_base_gain_vert != msg1.m_base_gain_vert)
                return false;
            if (msg.m_att_gain_pitch != msg1.m_att_gain_pitch)
                return false;
            if (msg.m_att_gain_roll != msg1.m_att_gain_roll)
                return false;
            if (msg.m_att_gain_yaw != msg1.m_att_gain_yaw)
                return false;
            if (msg.m_stab_gain_pitch != msg1.m_stab_gain_pitch)
                return false;
            if (msg.m_stab_gain_roll != msg1.m_stab_gain_roll)
                return false;
            if (msg.m_stab_gain_yaw != msg1.m_stab_gain_yaw)
                return false;
            if (msg.m_stab_gain_vert != msg1.m_stab_gain_vert)
                return false;
            if (msg.m_stick_gain_pitch != msg1.m_stick_gain_pitch)
                return false;
            if (msg.m_stick_gain_roll != msg1.m_stick_gain_roll)
                return false;
            if (msg.m_speed_gain_pitch != msg1.m_speed_gain_pitch)
                return false;
            if (msg.m_speed_gain_roll != msg1.m_speed_gain_roll)
                return false;
            if (msg.m_speed_gain_yaw != msg1.m_speed_gain_yaw)
                return false;
            if (msg.m_vel_gain_lat != msg1.m_vel_gain_lat)
                return false;
            if (msg.m_vel_gain_lon != msg1.m_vel_gain_lon)
                return false;
            if (msg.m_vel_gain_vert != msg1.m_vel_gain_vert)
                return false;
            if (msg.m_lp_pitch != msg1.m_lp_pitch)
                return false;
            if (msg.m_lp_roll != msg1.m_lp_roll)
                return false;
            if (msg.m_lp_yaw != msg1.m_lp_yaw)
                return false;
            if (msg.m_lp_vert != msg1.m_lp_vert)
                return false;
            // The velocity and attitude limits come next. These are the fields filled from
            // speedLimit and attrLimit.
            if (msg.m_vel_lat_max != msg1.m_vel_lat_max)
                return false;
            if (msg.m_vel_lon_max != msg1.m_vel_lon_max)
                return false;
            if (msg.m_vel_vert_max != msg1.m_vel_vert_max)
                return false;
            if (msg.m_pitch_max != msg1.m_pitch_max)
                return false;
            if (msg.m_roll_max != msg1.m_roll_max)
                return false;
            if (msg.m_vel_lat_max != msg1.m_vel_lat_max)
                return false;
            if (msg.m_vel_lon_max != msg1.m_vel_lon_max)
                return false;
            if (msg.m_vel_vert_max != msg1.m_vel_vert_max)
                return false;
            // RC channel limits are compared for all eight channels, three fields each.
            if (msg.CH1_MAX != msg1.CH1_MAX)
                return false;
            if (msg.CH1_MIN != msg1.CH1_MIN)
                return false;
            if (msg.CH1_Mid != msg1.CH1_Mid)
                return false;
            if (msg.CH2_MAX != msg1.CH2_MAX)
                return false;
            if (msg.CH2_MIN != msg1.CH2_MIN)
                return false;
            if (msg.CH2_Mid != msg1.CH2_Mid)
                return false;
            if (msg.CH3_MAX != msg1.CH3_MAX)
                return false;
            if (msg.CH3_MIN != msg1.CH3_MIN)
                return false;
            if (msg.CH3_Mid != msg1.CH3_Mid)
                return false;
            if (msg.CH4_MAX != msg1.CH4_MAX)
                return false;
            if (msg.CH4_MIN != msg1.CH4_MIN)
                return false;
            if (msg.CH4_Mid != msg1.CH4_Mid)
                return false;
            if (msg.CH5_MAX != msg1.CH5_MAX)
                return false;
            if (msg.CH5_MIN != msg1.CH5_MIN)
                return false;
            if (msg.CH5_Mid != msg1.CH5_Mid)
                return false;
            if (msg.CH6_MAX != msg1.CH6_MAX)
                return false;
            if (msg.CH6_MIN != msg1.CH6_MIN)
                return false;
            if (msg.CH6_Mid != msg1.CH6_Mid)
                return false;
            if (msg.CH7_MAX != msg1.CH7_MAX)
                return false;
            if (msg.CH7_MIN != msg1.CH7_MIN)
                return false;
            if (msg.CH7_Mid != msg1.CH7_Mid)
                return false;
            if (msg.CH8_MAX != msg1.CH8_MAX)
                return false;
            if (msg.CH8_MIN != msg1.CH8_MIN)
                return false;
            if (msg.CH8_Mid != msg1.CH8_Mid)
                return false;
            // A true result lets onMessageReceived set the apu1 flag for the current round.
            return true;
        }

        //判断Apu2state参数
        private bool EqApu2data(GCSToAPU2 msg, GCSToAPU2 msg1)
        {
            // m_splash_speed, m_land_width, m_vel_max_row and m_vel_max_colum are floats compared
            // with !=. The echoed value must therefore be bit-for-bit equal to the sent value.
            if (msg.m_splash_speed != msg1.m_splash_speed)
                return false;
            if (msg.m_land_width != msg1.m_land_width)
                return false;
            if (msg.m_vel_max_row != msg1.m_vel_max_row)
                return false;
            if (msg.m_vel_max_colum != msg1.m_vel_max_colum)
                return false;
            if (msg.m_flowmeter != msg1.m_flowmeter)
                return false;
            // Each protection, limit and voltage item is checked as its state byte plus its value,
            // and both must match exactly.
            if (msg.Protect_height_state != msg1.Protect_height_state)
                return false;
            if (msg.Protect_height != msg1.Protect_height)
                return false;
            if (msg.Protect_time_state != msg1.Protect_time_state)
                return false;
            if (msg.Protect_time != msg1.Protect_time)
                return false;
            if (msg.Limit_height_state != msg1.Limit_height_state)
                return false;
            if (msg.Limit_height != msg1.Limit_height)
                return false;
            if (msg.Limit_length_state != msg1.Limit_length_state)
                return false;
            if (msg.Limit_length != msg1.Limit_length)
                return false;
            if (msg.Volate_state != msg1.Volate_state)
                return false;
            if (msg.m_WarningVolate1 != msg1.m_WarningVolate1)
                return false;
            if (msg.m_WarningVolate2 != msg1.m_WarningVolate2)
                return false;
            if (msg.m_LEDWarning != msg1.m_LEDWarning)
                return false;
            if (msg.lance_state != msg1.lance_state)
                return false;
            // lance_state and lance_gain are compared as the two Lance fields that come from the
            // ini file.
            if (msg.lance_gain != msg1.lance_gain)
                return false;
            if (msg.Engain_value != msg1.Engain_value)
                return false;
            if (msg.Ele_state != msg1.Ele_state)
                return false;
            if (msg.m_ELECailState != msg1.m_ELECailState)
                return false;
            if (msg.m_gain_eng != msg1.m_gain_eng)
                return false;
            if (msg.m_rpm_eng != msg1.m_rpm_eng)
                return false;
            // Servo calibration is compared for all eight outputs, five fields each, in the same
            // Mid, Max, Min, Rev, Type order used in the file.
            if (msg.Ser_O1_Mid != msg1.Ser_O1_Mid)
                return false;
            if (msg.Ser_O1_Max != msg1.Ser_O1_Max)
                return false;
            if (msg.Ser_O1_Min != msg1.Ser_O1_Min)
                return false;
            if (msg.Ser_O1_Rev != msg1.Ser_O1_Rev)
                return false;
            if (msg.Ser_O1_Type != msg1.Ser_O1_Type)
                return false;
            if (msg.Ser_O2_Mid != msg1.Ser_O2_Mid)
                return false;
            if (msg.Ser_O2_Max != msg1.Ser_O2_Max)
                return false;
            if (msg.Ser_O2_Min != msg1.Ser_O2_Min)
                return false;
            if (msg.Ser_O2_Rev != msg1.Ser_O2_Rev)
                return false;
            if (msg.Ser_O2_Type != msg1.Ser_O2_Type)
                return false;
            if (msg.Ser_O3_Mid != msg1.Ser_O3_Mid)
                return false;
            if (msg.Ser_O3_Max != msg1.Ser_O3_Max)
                return false;
            if (msg.Ser_O3_Min != msg1.Ser_O3_Min)
                return false;
            if (msg.Ser_O3_Rev != msg1.Ser_O3_Rev)
                return false;
            if (msg.Ser_O3_Type != msg1.Ser_O3_Type)
                return false;
            if (msg.Ser_O4_Mid != msg1.Ser_O4_Mid)
                return false;
            if (msg.Ser_O4_Max != msg1.Ser_O4_Max)
                return false;
            if (msg.Ser_O4_Min != msg1.Ser_O4_Min)
                return false;
            if (msg.Ser_O4_Rev != msg1.Ser_O4_Rev)
                return false;
            if (msg.Ser_O4_Type != msg1.Ser_O4_Type)
                return false;
            if (msg.Ser_O5_Mid != msg1.Ser_O5_Mid)
                return false;
            if (msg.Ser_O5_Max != msg1.Ser_O5_Max)
                return false;
            if (msg.Ser_O5_Min != msg1.Ser_O5_Min)
                return false;
            if (msg.Ser_O5_Rev != msg1.Ser_O5_Rev)
                return false;
            if (msg.Ser_O5_Type != msg1.Ser_O5_Type)
                return false;
            if (msg.Ser_O6_Mid != msg1.Ser_O6_Mid)
                return false;
            if (msg.Ser_O6_Max != msg1.Ser_O6_Max)
                return false;
            if (msg.Ser_O6_Min != msg1.Ser_O6_Min)
                return false;
            if (msg.Ser_O6_Rev != msg1.Ser_O6_Rev)
                return false;
            if (msg.Ser_O6_Type != msg1.Ser_O6_Type)
                return false;
            if (msg.Ser_O7_Mid != msg1.Ser_O7_Mid)
                return false;
            if (msg.Ser_O7_Max != msg1.Ser_O7_Max)
                return false;
            if (msg.Ser_O7_Min != msg1.Ser_O7_Min)
                return false;
            if (msg.Ser_O7_Rev != msg1.Ser_O7_Rev)
                return false;
            if (msg.Ser_O7_Type != msg1.Ser_O7_Type)
                return false;
            if (msg.Ser_O8_Mid != msg1.Ser_O8_Mid)
                return false;
            if (msg.Ser_O8_Max != msg1.Ser_O8_Max)
                return false;
            if (msg.Ser_O8_Min != msg1.Ser_O8_Min)
                return false;
            if (msg.Ser_O8_Rev != msg1.Ser_O8_Rev)
                return false;
            if (msg.Ser_O8_Type != msg1.Ser_O8_Type)
                return false;
            if (msg.Ser_Lat_Rang != msg1.Ser_Lat_Rang)
                return false;
            if (msg.Ser_Lon_Rang != msg1.Ser_Lon_Rang)
                return false;
            if (msg.Ser_Fre_Type != msg1.Ser_Fre_Type)
                return false;
            // A true result lets onMessageReceived set the apu2 flag for the current round.
            return true;
        }

        //生成飞控管理器的IMUstate参数
        private void processImudata(QuarofenAssistantImu Imu, out PhysicalInterface.Message.QuarofenMessage.IMUState.GCSToIMU msg)
        {
            // A new message object is built on every call. The caller keeps it in imutmp and
            // resends that same instance on every tick of the cycle.
            msg = new GCSToIMU();
            // Every outgoing message gets the same Version bytes and Enable flag, and the None
            // message type.
            msg.Version[0] = 1; msg.Version[1] = 0; msg.Version[2] = 1;
            // Enable and type are the same constants on every send, and nothing in this class
            // changes them.
            msg.Enable = 0x00;
            msg.type = (int)GCSToIMUMessageType.GCSToIMU_None;
            // GUID is the value last seen in an echo from the aircraft, and it stays 0 until the
            // first one arrives.
            msg.GUID = GUID;
            // Acc, Gyr and Baro values come from a QuarofenAssistantImu that read or readdef
            // created fresh, because the ini file has no entries for them. These fields therefore
            // carry whatever that constructor sets.
            msg.AccState = Imu.Acc.AccState;
            msg.acc_x = Imu.Acc.AccX;
            msg.acc_y = Imu.Acc.AccY;
            msg.acc_z = Imu.Acc.AccZ;
            msg.GyroState = Imu.Gyr.GyrState;
            msg.gyr_x = Imu.Gyr.GyrX;
            msg.gyr_y = Imu.Gyr.GyrY;
            msg.gyr_z = Imu.Gyr.GyrZ;
            msg.gyr_x_Temp = Imu.Gyr.GyrXTemp;
            msg.gyr_y_Temp = Imu.Gyr.GyrYTemp;
            msg.gyr_z_Temp = Imu.Gyr.GyrZTemp;
            msg.baro = Imu.Baro.Height;
            msg.xImu = Imu.Pos.ImuPosition.XPoint;
            msg.yImu = Imu.Pos.ImuPosition.YPoint;
            msg.zImu = Imu.Pos.ImuPosition.ZPoint;
            msg.xGPS = Imu.Pos.GpsPosition.XPoint;
            msg.yGPS = Imu.Pos.GpsPosition.YPoint;
            msg.zGPS = Imu.Pos.GpsPosition.ZPoint;
            msg.aGPS = Imu.Pos.GpsPosition.APoint;
            // The magnetometer calibration fields are likewise not stored in the file and are sent
            // with constructor values.
            msg.magnic_calitype = Imu.Magnetic.MagneticType;
            msg.magnic_state = Imu.Magnetic.MagneticState;
            msg.magnic_begincalit = Imu.Magnetic.MagneticBegin;
            msg.accNeedCaliFlag = Imu.Acc.Accable;
            msg.gyrNeedCaliFlag = Imu.Gyr.Gyrable;
            // The GNSS usage flags are sent, but EqImudata does not compare them.
            msg.doubleAntennaUsingFlag = Imu.Pos.GpsPosition.DGNSAntennaUsing_Flag;
            msg.GNSUsingFlag = Imu.Pos.GpsPosition.GNSUsing_Flag;
            msg.DGNSUsingFlag = Imu.Pos.GpsPosition.DGNSUsing_Flag;
            // The DGNS offsets come from data[159] to data[161] in the ini file and are part of
            // the comparison.
            msg.xGPS_DGNS = Imu.Pos.GpsPosition.DXPoint;
            msg.yGPS_DGNS = Imu.Pos.GpsPosition.DYPoint;
            msg.zGPS_DGNS = Imu.Pos.GpsPosition.DZPoint;
            msg.LidarEnableFlag = Imu.Lider.LiderState;
            msg.LidarStateControl = Imu.Lider.LiderControl;
            // alt_lsr and baro_new have no ini entries either and are not compared.
            msg.alt_lsr = Imu.Lider.Liderheight;
            msg.baro_new = Imu.Baro.Height_new;
        }

        //生成飞控管理器的Apu1state参数
        private void processApu1data(QuarofenAssistantApu1 Apu1, out PhysicalInterface.Message.QuarofenMessage.APUState.GCSToAPU1 msg)
        {
            // A fresh message is built per call. executeAsyncAction keeps it in apu1tmp for the
            // whole push-and-confirm cycle.
            msg = new GCSToAPU1();
            // This uses the same header fields as processImudata.
            msg.Version[0] = 1; msg.Version[1] = 0; msg.Version[2] = 1;
            msg.Enable = 0x00;
            msg.type = (int)GCSToAPU1MessageType.GCSToAPU1_None;
            msg.GUID = GUID;
            // m_Copter_Type takes the byte read from data[0].
            msg.m_Copter_Type = Apu1.Type.subDroneType;
            msg.m_M1_Pitch = Apu1.Type.UserDefinedData.m1.Pitch;
            msg.m_M1_Roll = Apu1.Type.UserDefinedData.m1.Roll;
            msg.m_M1_Thr = Apu1.Type.UserDefinedData.m1.Thr;
            msg.m_M1_Yaw = Apu1.Type.UserDefinedData.m1.Yaw;
            msg.m_M2_Pitch = Apu1.Type.UserDefinedData.m2.Pitch;
            msg.m_M2_Roll = Apu1.Type.UserDefinedData.m2.Roll;
            msg.m_M2_Thr = Apu1.Type.UserDefinedData.m2.Thr;
            msg.m_M2_Yaw = Apu1.Type.UserDefinedData.m2.Yaw;
            msg.m_M3_Pitch = Apu1.Type.UserDefinedData.m3.Pitch;
            msg.m_M3_Roll = Apu1.Type.UserDefinedData.m3.Roll;
            msg.m_M3_Thr = Apu1.Type.UserDefinedData.m3.Thr;
            msg.m_M3_Yaw = Apu1.Type.UserDefinedData.m3.Yaw;
            msg.m_M4_Pitch = Apu1.Type.UserDefinedData.m4.Pitch;
            msg.m_M4_Roll = Apu1.Type.UserDefinedData.m4.Roll;
            msg.m_M4_Thr = Apu1.Type.UserDefinedData.m4.Thr;
            msg.m_M4_Yaw = Apu1.Type.UserDefinedData.m4.Yaw;
            msg.m_M5_Pitch = Apu1.Type.UserDefinedData.m5.Pitch;
            msg.m_M5_Roll = Apu1.Type.UserDefinedData.m5.Roll;
            msg.m_M5_Thr = Apu1.Type.UserDefinedData.m5.Thr;
            msg.m_M5_Yaw = Apu1.Type.UserDefinedData.m5.Yaw;
            msg.m_M6_Pitch = Apu1.Type.UserDefinedData.m6.Pitch;
            msg.m_M6_Roll = Apu1.Type.UserDefinedData.m6.Roll;
            msg.m_M6_Thr = Apu1.Type.UserDefinedData.m6.Thr;
            msg.m_M6_Yaw = Apu1.Type.UserDefinedData.m6.Yaw;
            msg.m_M7_Pitch = Apu1.Type.UserDefinedData.m7.Pitch;
            msg.m_M7_Roll = Apu1.Type.UserDefinedData.m7.Roll;
            msg.m_M7_Thr = Apu1.Type.UserDefinedData.m7.Thr;
            msg.m_M7_Yaw = Apu1.Type.UserDefinedData.m7.Yaw;
            msg.m_M8_Pitch = Apu1.Type.UserDefinedData.m8.Pitch;
            msg.m_M8_Roll = Apu1.Type.UserDefinedData.m8.Roll;
            msg.m_M8_Thr = Apu1.Type.UserDefinedData.m8.Thr;
            msg.m_M8_Yaw = Apu1.Type.UserDefinedData.m8.Yaw;
            // EngineTestState is sent but is not part of the ini file or the comparison.
            msg.m_EngineTestState = Apu1.Type.EngineTestState;
            // The foundation gains map one to one, Base, then Att, then Stab, into the m_base,
            // m_att and m_stab gain fields.
            msg.m_base_gain_pitch = Apu1.Gain.foundationGainData.Base.Pitch;
            msg.m_base_gain_roll = Apu1.Gain.foundationGainData.Base.Roll;
            msg.m_base_gain_yaw = Apu1.Gain.foundationGainData.Base.Yaw;
            msg.m_base_gain_vert = Apu1.Gain.foundationGainData.Base.Vert;
            msg.m_att_gain_pitch = Apu1.Gain.foundationGainData.Att.Pitch;
            msg.m_att_gain_roll = Apu1.Gain.foundationGainData.Att.Roll;
            msg.m_att_gain_yaw = Apu1.Gain.foundationGainData.Att.Yaw;
            msg.m_stab_gain_pitch = Apu1.Gain.foundationGainData.Stab.Pitch;
            msg.m_stab_gain_roll = Apu1.Gain.foundationGainData.Stab.Roll;
            msg.m_stab_gain_yaw = Apu1.Gain.foundationGainData.Stab.Yaw;
            msg.m_stab_gain_vert = Apu1.Gain.foundationGainData.Stab.Vert;
            msg.m_stick_gain_pitch = Apu1.Gain.advancesGainData.Stick.Pitch;
            msg.m_stick_gain_roll = Apu1.Gain.advancesGainData.Stick.Roll;
            // Rotate Pitch, Roll and Yaw are sent as the m_speed_gain fields, and Vel Pitch, Roll
            // and Vert as m_vel_gain_lat, lon and vert. EqApu1data compares message fields, so the
            // echo is checked under these names.
            msg.m_speed_gain_pitch = Apu1.Gain.advancesGainData.Rotate.Pitch;
            msg.m_speed_gain_roll = Apu1.Gain.advancesGainData.Rotate.Roll;
            msg.m_speed_gain_yaw = Apu1.Gain.advancesGainData.Rotate.Yaw;
            msg.m_vel_gain_lat = Apu1.Gain.advancesGainData.Vel.Pitch;
            msg.m_vel_gain_lon = Apu1.Gain.advancesGainData.Vel.Roll;
            msg.m_vel_gain_vert = Apu1.Gain.advancesGainData.Vel.Vert;
            msg.m_lp_pitch = Apu1.Gain.advancesGainData.Lp.Pitch;
            msg.m_lp_roll = Apu1.Gain.advancesGainData.Lp.Roll;
            msg.m_lp_yaw = Apu1.Gain.advancesGainData.Lp.Yaw;
            msg.m_lp_vert = Apu1.Gain.advancesGainData.Lp.Vert;
            // Each speed limit goes to its own field, as the received state stores them.
            msg.m_vel_lat_max = Apu1.Gain.speedLimit.MaxLatVert;
            msg.m_vel_lon_max = Apu1.Gain.speedLimit.MaxLonVert;
            msg.m_vel_vert_max = Apu1.Gain.speedLimit.MaxVerVert;
            // The pitch and roll limits come from data[59] and data[60].
            msg.m_pitch_max = Apu1.Gain.attrLimit.PitchLimit;
            msg.m_roll_max = Apu1.Gain.attrLimit.RollLimit;
            // RC channels are copied in the same Max, Min, Mid order that write and read use.
            msg.CH1_MAX = Apu1.Rc.CH1.Max;
            msg.CH1_MIN = Apu1.Rc.CH1.Min;
            msg.CH1_Mid = Apu1.Rc.CH1.Mid;
            msg.CH2_MAX = Apu1.Rc.CH2.Max;
            msg.CH2_MIN = Apu1.Rc.CH2.Min;
            msg.CH2_Mid = Apu1.Rc.CH2.Mid;
            msg.CH3_MAX = Apu1.Rc.CH3.Max;
            msg.CH3_MIN = Apu1.Rc.CH3.Min;
            msg.CH3_Mid = Apu1.Rc.CH3.Mid;
            msg.CH4_MAX = Apu1.Rc.CH4.Max;
            msg.CH4_MIN = Apu1.Rc.CH4.Min;
            msg.CH4_Mid = Apu1.Rc.CH4.Mid;
            msg.CH5_MAX = Apu1.Rc.CH5.Max;
            msg.CH5_MIN = Apu1.Rc.CH5.Min;
            msg.CH5_Mid = Apu1.Rc.CH5.Mid;
            msg.CH6_MAX = Apu1.Rc.CH6.Max;
            msg.CH6_MIN = Apu1.Rc.CH6.Min;
            msg.CH6_Mid = Apu1.Rc.CH6.Mid;
            msg.CH7_MAX = Apu1.Rc.CH7.Max;
            msg.CH7_MIN = Apu1.Rc.CH7.Min;
            msg.CH7_Mid = Apu1.Rc.CH7.Mid;
            msg.CH8_MAX = Apu1.Rc.CH8.Max;
            msg.CH8_MIN = Apu1.Rc.CH8.Min;
            msg.CH8_Mid = Apu1.Rc.CH8.Mid;
        }

        //生成飞控管理器的Apu2state参数
        private void processApu2data(QuarofenAssistantApu2 Apu2, out PhysicalInterface.Message.QuarofenMessage.APUState.GCSToAPU2 msg)
        {
            // Fields that are not stored in the ini file, such as PumpEleState, Volate and
            // CaiVolate, keep whatever values the new QuarofenAssistantApu2 holds.
            msg = new GCSToAPU2();
            // Version, Enable, type and GUID are set exactly as in the other two builders, so all
            // three messages carry the same header values.
            msg.Version[0] = 1; msg.Version[1] = 0; msg.Version[2] = 1;
            msg.Enable = 0x00;
            msg.type = (int)GCSToAPU2MessageType.GCSToAPU2_None;
            msg.GUID = GUID;
            msg.m_splash_speed = Apu2.Splash.SplashSpeed;
            msg.m_land_width = Apu2.Splash.LandWidth;
            msg.m_vel_max_row = Apu2.Splash.VelMaxRow;
            msg.m_vel_max_colum = Apu2.Splash.VelMaxColum;
            msg.m_flowmeter = Apu2.Splash.Flowmeter;
            msg.m_pumpEleState = Apu2.Splash.PumpEleState;
            // FlowmeterType comes from the last ini entry, data[163]. It is sent but is not among
            // the fields that EqApu2data compares.
            msg.m_flowmeterType = Apu2.Splash.FlowmeterType;
            msg.Protect_height_state = Apu2.Protect.ProtectHeightState;
            msg.Protect_height = Apu2.Protect.ProtectHeight;
            msg.Protect_time_state = Apu2.Protect.ProtectTimeState;
            msg.Protect_time = Apu2.Protect.ProtectTime;
            msg.Limit_height_state = Apu2.Limit.LimitHeightState;
            msg.Limit_height = Apu2.Limit.LimitHeight;
            msg.Limit_length_state = Apu2.Limit.LimitLengthState;
            msg.Limit_length = Apu2.Limit.LimitLength;
            msg.Volate_state = Apu2.Volate.VolateState;
            msg.Volate = Apu2.Volate.Volate;
            msg.m_WarningVolate1 = Apu2.Volate.WarningVolate1;
            msg.m_WarningVolate2 = Apu2.Volate.WarningVolate2;
            msg.m_CaiVolate = Apu2.Volate.CaiVolate;
            msg.m_LEDWarning = Apu2.Volate.LEDWarning;
            msg.lance_state = Apu2.Lance.LanceState;
            msg.lance_gain = Apu2.Lance.Lance;
            msg.Engain_value = Apu2.Engin.EngainValue;
            // Ele_state is filled from EleValue, the Int16 read from data[105].
            msg.Ele_state = Apu2.Ele.EleValue;
            msg.m_ELECailState = Apu2.Ele.EleCaiState;
            // EngGain is a byte and Rpm an Int16, matching the parse types in read.
            msg.m_gain_eng = Apu2.Eng.EngGain;
            msg.m_rpm_eng = Apu2.Eng.Rpm;
            // Servo calibration fields are copied per output in Mid, Max, Min, Rev, Type order for
            // outputs 1 to 8.
            msg.Ser_O1_Mid = Apu2.SerCali.Ch1.Mid;
            msg.Ser_O1_Max = Apu2.SerCali.Ch1.Max;
            msg.Ser_O1_Min = Apu2.SerCali.Ch1.Min;
            msg.Ser_O1_Rev = Apu2.SerCali.Ch1.Rev;
            msg.Ser_O1_Type = Apu2.SerCali.Ch1.Type;
            msg.Ser_O2_Mid = Apu2.SerCali.Ch2.Mid;
            msg.Ser_O2_Max = Apu2.SerCali.Ch2.Max;
            msg.Ser_O2_Min = Apu2.SerCali.Ch2.Min;
            msg.Ser_O2_Rev = Apu2.SerCali.Ch2.Rev;
            msg.Ser_O2_Type = Apu2.SerCali.Ch2.Type;
            msg.Ser_O3_Mid = Apu2.SerCali.Ch3.Mid;
            msg.Ser_O3_Max = Apu2.SerCali.Ch3.Max;
            msg.Ser_O3_Min = Apu2.SerCali.Ch3.Min;
            msg.Ser_O3_Rev = Apu2.SerCali.Ch3.Rev;
            msg.Ser_O3_Type = Apu2.SerCali.Ch3.Type;
            msg.Ser_O4_Mid = Apu2.SerCali.Ch4.Mid;
            msg.Ser_O4_Max = Apu2.SerCali.Ch4.Max;
            msg.Ser_O4_Min = Apu2.SerCali.Ch4.Min;
            msg.Ser_O4_Rev = Apu2.SerCali.Ch4.Rev;
            msg.Ser_O4_Type = Apu2.SerCali.Ch4.Type;
            msg.Ser_O5_Mid = Apu2.SerCali.Ch5.Mid;
            msg.Ser_O5_Max = Apu2.SerCali.Ch5.Max;
            msg.Ser_O5_Min = Apu2.SerCali.Ch5.Min;
            msg.Ser_O5_Rev = Apu2.SerCali.Ch5.Rev;
            msg.Ser_O5_Type = Apu2.SerCali.Ch5.Type;
            msg.Ser_O6_Mid = Apu2.SerCali.Ch6.Mid;
            msg.Ser_O6_Max = Apu2.SerCali.Ch6.Max;
            msg.Ser_O6_Min = Apu2.SerCali.Ch6.Min;
            msg.Ser_O6_Rev = Apu2.SerCali.Ch6.Rev;
            msg.Ser_O6_Type = Apu2.SerCali.Ch6.Type;
            msg.Ser_O7_Mid = Apu2.SerCali.Ch7.Mid;
            msg.Ser_O7_Max = Apu2.SerCali.Ch7.Max;
            msg.Ser_O7_Min = Apu2.SerCali.Ch7.Min;
            msg.Ser_O7_Rev = Apu2.SerCali.Ch7.Rev;
            msg.Ser_O7_Type = Apu2.SerCali.Ch7.Type;
            msg.Ser_O8_Mid = Apu2.SerCali.Ch8.Mid;
            msg.Ser_O8_Max = Apu2.SerCali.Ch8.Max;
            msg.Ser_O8_Min = Apu2.SerCali.Ch8.Min;
            msg.Ser_O8_Rev = Apu2.SerCali.Ch8.Rev;
            msg.Ser_O8_Type = Apu2.SerCali.Ch8.Type;
            // The servo range and frequency bytes close the message and come from data[149] to
            // data[151].
            msg.Ser_Lat_Rang = Apu2.SerCali.SerLatRang;
            msg.Ser_Lon_Rang = Apu2.SerCali.SerLonRang;
            msg.Ser_Fre_Type = Apu2.SerCali.FreType;
        }

        //api接口
        public void executeAsyncAction(ProxyAction action)
        {
            // data is replaced by the action's own list in each case that uses it.
            List<object> data = new List<object>();
            QuarofenAssistantApu1 Apu1; QuarofenAssistantApu2 Apu2; QuarofenAssistantImu Imu; string path = ""; QuarofenAssistantApu1 mApu1; QuarofenAssistantApu2 mApu2; QuarofenAssistantImu mImu;
            // Only the write, read and default types are handled. Any other action type falls
            // through the switch and does nothing.
            switch (action.getType())
            {
                //写配置文件
                case ProxyActionType.Type.ACTION_CONFIG_WRITE:
                    // The list must hold at least four items, or indexing throws
                    // ArgumentOutOfRangeException before anything is written.
                    data = action.getData();
                    // The action data is expected to hold, in order, the path, the Apu1 set, the
                    // Apu2 set and the Imu set. Any item of the wrong type becomes null through
                    // the as cast.
                    path = data[0] as string; mApu1 = data[1] as QuarofenAssistantApu1; mApu2 = data[2] as QuarofenAssistantApu2; mImu = data[3] as QuarofenAssistantImu;
                    // The writer is pointed at the caller's path before writing, so any later
                    // write goes to the same file unless the path is changed again.
                    writer.ExchangePath(path);
                    // If any of the three sets is null, the first member access on it inside write
                    // throws NullReferenceException, so the ok event below is not raised.
                    write(mApu1, mApu2, mImu);
                    // Write ok is reported unconditionally after write returns. An exception
                    // thrown inside write propagates out of this method instead.
                    manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_write_ok"), null);
                    break;
                //读配置文件
                case ProxyActionType.Type.ACTION_CONFIG_READ:
                    #region 初始化读取，清除超时超时设定
                    // Both timers are stopped before loading, so a round left over from an earlier
                    // action cannot fire and report on the new set.
                    readTime = 4; ReadTimer.Stop(); SendTimer.Stop();
                    #endregion
                    // Only data[0] is used here, and the parameter set itself comes from the file.
                    data = action.getData();
                    // A first item that is not a string becomes null here, and that null is what
                    // ExchangePath receives.
                    path = data[0] as string;
                    //访问数据，获取变量和数据
                    loader.ExchangePath(path);
                    // If the file gives no data, read has already raised the read fault event. The
                    // method returns with both timers stopped and the state unchanged.
                    if (!read(out Apu1, out Apu2, out Imu)) return;
                    //处理并转换数据
                    lock (lockHelper)
                    {
                        // The state is set to reading before the messages are built.
                        // onMessageReceived only accepts echoes while the state is reading.
                        myState = State.reading;
                    }
                    // The out parameters are always assigned new objects by read, so this check
                    // only matters if read changes.
                    if (Apu1 == null || Apu2 == null || Imu == null) { manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null); return; }
                    // The three messages replace the previous pending ones and pick up the GUID
                    // from the latest echo received before this call.
                    processApu1data(Apu1, out apu1tmp);
                    processApu2data(Apu2, out apu2tmp);
                    processImudata(Imu, out imutmp);
                    if (apu1tmp == null || apu2tmp == null || imutmp == null)
                    {
                        manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null);
                        return;
                    }
                    // ReadTimer is one-shot, and readTimeout restarts it for each further round.
                    ReadTimer.Start();
                    // SendTimer's first tick comes 800 ms after this call, so nothing is sent at
                    // once. The first round gets ticks at about 800, 1600 and 2400 ms before
                    // ReadTimer checks the flags at 3000 ms.
                    SendTimer.Start();
                    break;
                //下载
                case ProxyActionType.Type.ACTION_CONFIG_DEFAULT:
                    #region 初始化读取，清除超时超时设定
                    // This mirrors the read case but loads DefConfig.ini through defloader. The
                    // path is not taken from the action data.
                    readTime = 4; ReadTimer.Stop(); SendTimer.Stop();
                    #endregion
                    //访问数据，获取变量和数据
                    if (!readdef(out Apu1, out Apu2, out Imu)) return;
                    //处理并转换数据
                    lock (lockHelper)
                    {
                        myState = State.reading;
                    }
                    if (Apu1 == null || Apu2 == null || Imu == null) { manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null); return; }
                    // The default messages replace any pending ones, so a cycle that was running
                    // before this action and was stopped above is abandoned.
                    processApu1data(Apu1, out apu1tmp);
                    processApu2data(Apu2, out apu2tmp);
                    processImudata(Imu, out imutmp);
                    if (apu1tmp == null || apu2tmp == null || imutmp == null)
                    {
                        manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null);
                        return;
                    }
                    // From here the default set is confirmed through the same timer and echo path
                    // as a set read from the caller's file.
                    ReadTimer.Start();
                    SendTimer.Start();
                    break;
            }
        }

        //读取超时处理
        private void readTimeout(object source, ElapsedEventArgs e)
        {
            // Each ReadTimer expiry uses up one of the readTime attempts. Starting from 4 with a
            // 3000 ms timer, a set that is never confirmed reaches 0 on the fourth expiry, about
            // 12 s after sending began, and a fault is reported then.
            readTime--;
            // flag records whether all three echoes matched, so the events can be raised after the
            // lock is released.
            bool flag;
            #region 判断参数是否读取
            lock (lockHelper)
            {
                // The state drops to idle and the three flags are cleared in the same locked step.
                // Confirmations are therefore counted per round: all three messages must match
                // within one 3 s window, and an echo that arrives between rounds is ignored
                // because the state is not reading.
                myState = State.idle;
                // SendTimer is stopped inside the lock, so no new tick is scheduled while the
                // round is judged. A tick that is already running is not interrupted and finishes
                // its sends.
                SendTimer.Stop();
                //是否命令
                if (apu1 && apu2 && imu)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                apu1 = false;
                apu2 = false;
                imu = false;
            }
            #endregion
            // Success is reported only when all three message types matched. Clearing the flags
            // above means a partial match in one round does not carry over into the next.
            if (flag)
            {
                // On success the state stays idle and both timers stay stopped, because ReadTimer
                // is one-shot and is not restarted. The cycle ends here.
                manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_ok"), null);
                return;
            }
            if (readTime <= 0)
            {
                // The counter is reset here so the next read or default action starts with 4
                // attempts again. Each action also resets it itself before starting.
                readTime = 4;
                // After the fault the state is idle and both timers are stopped, so the set is no
                // longer sent to the aircraft.
                manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null);
                return;
            }
            else
            {
                // The packed messages are built once per action. Later rounds resend the same
                // objects, so the GUID they carry is the one known when the action began.
                if (apu1tmp == null || apu2tmp == null || imutmp == null)
                {
                    // If the pending messages are gone, this branch reports a fault and leaves the
                    // state idle with both timers stopped.
                    manage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_config_read_fault"), null);
                    return;
                }
                // The state goes back to reading so this round's echoes count. Both timers are
                // stopped and started again so the next round begins together.
                // SendTimer sends again at once on its own 800 ms period, and ReadTimer gets a
                // fresh 3 s window.
                lock (lockHelper) { myState = State.reading; }
                ReadTimer.Stop();
                ReadTimer.Start();
                SendTimer.Stop();
                SendTimer.Start();
            }
        }

        //飞控下载参数消息发送
        private void sendTimer(object source, ElapsedEventArgs e)
        {
            // Each tick sends APU1, then APU2, then IMU, with a 100 ms pause after each, so one
            // tick takes at least 300 ms of its 800 ms period. System.Timers raises Elapsed on
            // thread-pool threads, so a slow send can overlap the next tick.
            try
            {
                // If any of the three temporary messages is null, or if packing or sending throws,
                // the empty catch swallows the exception. The timer keeps running, and the failure
                // only shows up later as a read timeout.
                packMes data = new packMes(apu1tmp.pack());
                // output.sendMessage receives the packed APU1 bytes wrapped in packMes. The three
                // messages go in the same fixed order on every tick.
                output.sendMessage(data);
                // The 100 ms sleeps block this timer thread and space the three frames apart.
                System.Threading.Thread.Sleep(100);
                // APU2 goes second and is packed from the same pending object on every tick.
                data = new packMes(apu2tmp.pack());
                output.sendMessage(data);
                System.Threading.Thread.Sleep(100);
                // IMU goes last. If an earlier pack or send threw, this frame is skipped for the
                // tick.
                data = new packMes(imutmp.pack());
                output.sendMessage(data);
                // The final sleep keeps the tick running for at least 300 ms, even after the last
                // frame is sent.
                System.Threading.Thread.Sleep(100);
            }
            catch
            {

            }
        }

        //消息接收
        public void onMessageReceived(PhysicalInterface.Message.Messages message)
        {
            // The cast assumes the message is a QuarofenMessages. Any other type makes msg null,
            // and the next line then throws.
            QuarofenMessages msg = message as QuarofenMessages;
            // As an example of this low-byte masking, a frmctrl of 0x0301 is treated as frame type
            // 0x01.
            int frmctrl = (msg.frmctrl & 0x00ff);
            // The message id is two bytes joined high then low, so a uAFN_MSB of 0x12 and a
            // uAFN_LSB of 0x34 give 0x1234. The frame type comes only from the low byte of
            // frmctrl.
            int msgId = ((msg.uAFN_MSB << 8) & 0xff00) | (msg.uAFN_LSB & 0x00ff);
            // Only the data frame type is handled, and every other frame type is ignored.
            switch ((QuarofenMessageUtil.QuarofenMessageType)(byte)frmctrl)
            {
                //YISIA
                case QuarofenMessageUtil.QuarofenMessageType.data:
                    #region YISIA协议命令
                    // Message ids other than the four cases below are ignored without touching
                    // GUID or the flags.
                    switch ((QuarofenMessageUtil.QuarofenDataAction)(ushort)msgId)
                    {
                        //IMU状态
                        case QuarofenMessageUtil.QuarofenDataAction.IMU_GCS_DATA_STATE:
                            // This direct cast throws InvalidCastException if a message with this
                            // id is not a GCSToIMU object, unlike the as cast above, which gives
                            // null.
                            GCSToIMU imu_msg = (GCSToIMU)message;
                            // Every echo updates GUID, even when the state is not reading, so the
                            // next set built uses the latest aircraft id.
                            GUID = imu_msg.GUID;
                            lock (lockHelper)
                            {
                                // A flag is set at most once per round and only while reading. The
                                // comparison runs under lockHelper, so it cannot interleave with
                                // readTimeout clearing the flags.
                                if (myState == State.reading && imutmp != null && imu == false && EqImudata(imutmp, imu_msg))
                                {
                                    // Once set, imu stays true until readTimeout clears it at the
                                    // end of the round.
                                    imu = true;
                                }
                            }
                            break;
                        //APU1状态
                        case QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE1:
                            // APU1 echoes follow the same pattern as IMU. The code casts the
                            // message, takes its GUID, and then sets apu1 under the lock if the
                            // echo matches apu1tmp while the state is reading.
                            GCSToAPU1 apu1_msg = (GCSToAPU1)message;
                            GUID = apu1_msg.GUID;
                            lock (lockHelper)
                            {
                                // The apu1 == false test skips the field comparison once this
                                // round has already confirmed APU1.
                                if (myState == State.reading && apu1tmp != null && apu1 == false && EqApu1data(apu1tmp, apu1_msg))
                                {
                                    apu1 = true;
                                }
                            }
                            break;
                        //APU2状态
                        case QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE2:
                            // APU2 echoes are handled the same way, with EqApu2data deciding the
                            // match.
                            GCSToAPU2 apu2_msg = (GCSToAPU2)message;
                            GUID = apu2_msg.GUID;
                            lock (lockHelper)
                            {
                                if (myState == State.reading && apu2tmp != null && apu2 == false && EqApu2data(apu2tmp, apu2_msg))
                                {
                                    apu2 = true;
                                }
                            }
                            break;
                        //APU3状态
                        case QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_CHANNEL:
                            // APU3 echoes are used only to pick up the GUID. They play no part in
                            // confirmation.
                            APUChannel apu3_msg = (APUChannel)message;
                            // APUChannel echoes only change GUID. They set no flag and take no
                            // lock.
                            GUID = apu3_msg.GUID;
                            break;
                    }
                    #endregion
                    break;
            }
        }
    }
}
