/*
 * Holds the page-side copy of drone settings as one shared instance and keeps it in step with
 * device data. CreateInstance builds every page item with one shared parent. Two live handlers
 * then turn incoming APU1 and IMU packets into scaled stick readings, a motor test label and
 * compass calibration progress. Four Sync methods copy read-back settings into the page items as
 * strings, each one between openAllMask(true) and openAllMask(false). The PurP variants mark
 * changed fields with the parent's ReflushColor, while the plain variants leave every field in
 * NormalColor.
 */
using System;
using System.Linq;
using System.Windows.Media;
using UserInterface.Modle.ForeGround.BasePageItem;
using UserInterface.Modle.BackGround;
using UserInterface.Modle.ForeGround;

namespace UserInterface.Modle.ForeGround
{
    /// <summary>
    /// All state lives in one instance reached through CreateInstance. Page items are exposed only
    /// through getters and are never reassigned after construction, so a caller that fetched CH1 or
    /// BaseGain once keeps a reference to the same object, and it sees every later update this
    /// class makes to it. Only BaseChannel has a public setter.
    /// </summary>
    public class BasePageData
    {
        /// <summary>
        /// Null until the first CreateInstance call finishes building the page items. Nothing in
        /// this class sets it back to null, so the first instance lasts for the life of the process
        /// and every later CreateInstance returns that same object.
        /// </summary>
        private static volatile BasePageData _instance = null;
        /// <summary>
        /// Private lock object used only inside CreateInstance. Locking on a private object rather
        /// than on the type means no code outside this class can take the same lock and block the
        /// first construction.
        /// </summary>
        private static readonly object lockHelper = new object();

        private Client.IExcuteAction action;

        /// <summary>
        /// Set from backdata.Apu1.Guid at the start of every SyncApu1 or SyncApu1PurP call. As a
        /// ulong field it reads 0 until the first of those calls has run.
        /// </summary>
        private ulong apu1GUID;
        public ulong Apu1GUID
        {
            get { return apu1GUID; }
        }

        /// <summary>
        /// Set from backdata.Imu.Guid by both IMU Sync methods, and read only through ImuGUID. Like
        /// the APU1 GUID, it reads 0 until the first IMU sync.
        /// </summary>
        private ulong imuGUID;
        public ulong ImuGUID
        {
            get { return imuGUID; }
        }

        /// <summary>
        /// Receives the drone sub type from read-back. SyncApu1PurP writes its SubTypeP property
        /// and SyncApu1 writes its SubType property, so the two properties can hold different
        /// values when the two methods read different data.
        /// </summary>
        private BaseDroneType droneType;
        public BaseDroneType DroneType
        {
            get { return droneType; }
        }

        /// <summary>
        /// Shared by three writers: the live APU1 handler sets its label and may reset its test
        /// state to 0, and both APU1 Sync methods overwrite that test state from the read-back. The
        /// last writer wins, so a reset done by the live handler lasts only until the next APU1
        /// sync.
        /// </summary>
        private BaseEngineTest engineTest;
        public BaseEngineTest EngineTest
        {
            get { return engineTest; }
        }

        /// <summary>
        /// Holds the IMU mounting offsets as strings, with one colour brush per axis. Both IMU Sync
        /// methods fill it from Imu.Pos.ImuPosition.
        /// </summary>
        private BaseImuPos fixImuPos;
        public BaseImuPos FixImuPos
        {
            get { return fixImuPos; }
        }

        /// <summary>
        /// Holds GnsX, GnsY, GnsZ, GnsA and DgnsX, DgnsY, DgnsZ as strings, each with its own
        /// colour brush. It also holds three usage flags that have no brush. Both IMU Sync methods
        /// fill it from Imu.Pos.GpsPosition.
        /// </summary>
        private BaseGnsPos fixGnsPos;
        public BaseGnsPos FixGnsPos
        {
            get { return fixGnsPos; }
        }

        /// <summary>
        /// One of seven BaseGain objects that share a type but take different groups of read-back
        /// values. Base, att and stab read foundationGainData, while stick, rotate, vel and lp read
        /// advancesGainData. This one receives all four axes: Pitch, Roll, Yaw and Vert.
        /// </summary>
        private BaseGain baseGain;
        public BaseGain BaseGain
        {
            get { return baseGain; }
        }

        /// <summary>
        /// Filled from foundationGainData.Att. Only Pitch, Roll and Yaw are copied, so the Sync
        /// methods never write a Vert value or colour on this object.
        /// </summary>
        private BaseGain attGain;
        public BaseGain AttGain
        {
            get { return attGain; }
        }

        /// <summary>
        /// Filled from foundationGainData.Stab with all four axes, the same coverage as baseGain.
        /// </summary>
        private BaseGain stabGain;
        public BaseGain StabGain
        {
            get { return stabGain; }
        }

        /// <summary>
        /// Filled from advancesGainData.Stick. Only Pitch and Roll are copied, the smallest set of
        /// any gain group.
        /// </summary>
        private BaseGain stickGain;
        public BaseGain StickGain
        {
            get { return stickGain; }
        }

        /// <summary>
        /// Filled from advancesGainData.Rotate with Pitch, Roll and Yaw; no Vert value is copied.
        /// </summary>
        private BaseGain rotateGain;
        public BaseGain RotateGain
        {
            get { return rotateGain; }
        }

        /// <summary>
        /// Filled from advancesGainData.Vel with Pitch, Roll and Vert; unlike most groups, Yaw is
        /// not copied.
        /// </summary>
        private BaseGain velGain;
        public BaseGain VelGain
        {
            get { return velGain; }
        }

        /// <summary>
        /// Filled from advancesGainData.Lp with all four axes.
        /// </summary>
        private BaseGain lpGain;
        public BaseGain LpGain
        {
            get { return lpGain; }
        }

        /// <summary>
        /// Holds three speed limit strings, each paired with its own colour brush. Both APU1 Sync
        /// methods write them from Apu1.Gain.speedLimit.
        /// </summary>
        private BaseSpeedLimit speedLimit;
        public BaseSpeedLimit SpeedLimit
        {
            get { return speedLimit; }
        }

        /// <summary>
        /// Holds the pitch and roll attitude limits as strings with one brush each. No yaw limit is
        /// copied into it.
        /// </summary>
        private BaseAttrLimit attrLimit;
        public BaseAttrLimit AttrLimit
        {
            get { return attrLimit; }
        }

        /// <summary>
        /// Channels 1 to 4 are the ones whose Max and Min can be widened from live samples and
        /// whose Current is scaled around Mid. Channels 5 to 8 use a fixed formula instead.
        /// Channels 9 to 12 only receive Max, Mid and Min from the Sync methods, and no code in
        /// this class sets their Current.
        /// </summary>
        private BaseRcChannel channel1;
        public BaseRcChannel CH1
        {
            get { return channel1; }
        }

        private BaseRcChannel channel2;
        public BaseRcChannel CH2
        {
            get { return channel2; }
        }

        private BaseRcChannel channel3;
        public BaseRcChannel CH3
        {
            get { return channel3; }
        }

        private BaseRcChannel channel4;
        public BaseRcChannel CH4
        {
            get { return channel4; }
        }

        /// <summary>
        /// The Sync methods fill this channel's Max, Mid and Min, but the live handler computes its
        /// Current from the raw value alone. Changing its stored calibration therefore has no
        /// effect on the value shown here.
        /// </summary>
        private BaseRcChannel channel5;
        public BaseRcChannel CH5
        {
            get { return channel5; }
        }

        private BaseRcChannel channel6;
        public BaseRcChannel CH6
        {
            get { return channel6; }
        }

        private BaseRcChannel channel7;
        public BaseRcChannel CH7
        {
            get { return channel7; }
        }

        private BaseRcChannel channel8;
        public BaseRcChannel CH8
        {
            get { return channel8; }
        }

        /// <summary>
        /// From channel 9 on, calibration is stored from read-back while nothing in this class
        /// computes a Current value for the channel.
        /// </summary>
        private BaseRcChannel channel9;
        public BaseRcChannel CH9
        {
            get { return channel9; }
        }

        private BaseRcChannel channel10;
        public BaseRcChannel CH10
        {
            get { return channel10; }
        }

        private BaseRcChannel channel11;
        public BaseRcChannel CH11
        {
            get { return channel11; }
        }

        private BaseRcChannel channel12;
        public BaseRcChannel CH12
        {
            get { return channel12; }
        }

        /// <summary>
        /// While true, the live APU1 handler widens the stored Max and Min of channels 1 to 4 from
        /// each incoming sample. It defaults to false, and this class never sets it, so it changes
        /// only through the public setter. Widening starts from whatever range is stored, so the
        /// result covers both the stored range and every sample seen while the flag is on.
        /// </summary>
        private bool basechannel;
        public bool BaseChannel
        {
            get { return basechannel; }
            set { basechannel = value; }
        }

        /// <summary>
        /// Written by the live IMU handler, which sets the step number, hint and button label, and
        /// by both IMU Sync methods, which set Calitype from the read-back.
        /// </summary>
        private BaseMagnetic magnetic;
        public BaseMagnetic Magnetic
        {
            get { return magnetic; }
        }

        /// <summary>
        /// Holds per-motor entries M1 to M8, each with four strings MP, MR, MT and MY and one
        /// colour brush per string, 32 entries in all. Both APU1 Sync methods fill them only under
        /// one sub type, and otherwise leave them as they were.
        /// </summary>
        private BaseCustomDroneTypeData planeCustonData;
        public BaseCustomDroneTypeData PlaneCustonData
        {
            get { return planeCustonData; }
        }

        /// <summary>
        /// The ForeGroundData passed to the first CreateInstance call. The Sync methods read its
        /// NormalColor and ReflushColor on every assignment, so whatever those return at the time
        /// of a sync is the colour applied.
        /// </summary>
        private ForeGroundData myParent;

        /// <summary>
        /// Leaves every page item null. The only caller is CreateInstance, which fills every field
        /// before the instance is returned.
        /// </summary>
        private BasePageData() { }

        /// <summary>
        /// Returns the one shared instance. The arguments are used only by the first call; later
        /// calls get the existing instance and their action and Parent are ignored.
        /// </summary>
        public static BasePageData CreateInstance(Client.IExcuteAction action, ForeGroundData Parent)
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, the
            // inner test stops two threads that both passed the outer test from building two
            // instances. The field is volatile so no thread sees a half-built instance.
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        // Every page item is built here with the same parent before the instance
                        // is published, so no getter ever returns null after this method returns.
                        _instance = new BasePageData();
                        _instance.action = action;
                        // The same Parent is stored here for the colour lookups in the Sync
                        // methods and is passed to every page item below, so this class and all
                        // its items refer to one ForeGroundData.
                        _instance.myParent = Parent;

                        // Each page item is a new, separate object. The seven gains share a type
                        // but not an instance, so writing Pitch on attGain never changes Pitch on
                        // stabGain.
                        _instance.droneType = new BaseDroneType(Parent);
                        _instance.engineTest = new BaseEngineTest(Parent);
                        _instance.fixImuPos = new BaseImuPos(Parent);
                        _instance.fixGnsPos = new BaseGnsPos(Parent);
                        _instance.baseGain = new BaseGain(Parent);
                        _instance.attGain = new BaseGain(Parent);
                        _instance.stabGain = new BaseGain(Parent);
                        _instance.stickGain = new BaseGain(Parent);
                        _instance.rotateGain = new BaseGain(Parent);
                        _instance.velGain = new BaseGain(Parent);
                        _instance.lpGain = new BaseGain(Parent);
                        _instance.speedLimit = new BaseSpeedLimit(Parent);
                        _instance.attrLimit = new BaseAttrLimit(Parent);
                        // Twelve separate channel objects, one per field, so widening or scaling
                        // one channel leaves every other channel's Max, Mid, Min and Current
                        // alone.
                        _instance.channel1 = new BaseRcChannel(Parent);
                        _instance.channel2 = new BaseRcChannel(Parent);
                        _instance.channel3 = new BaseRcChannel(Parent);
                        _instance.channel4 = new BaseRcChannel(Parent);
                        _instance.channel5 = new BaseRcChannel(Parent);
                        _instance.channel6 = new BaseRcChannel(Parent);
                        _instance.channel7 = new BaseRcChannel(Parent);
                        _instance.channel8 = new BaseRcChannel(Parent);
                        _instance.channel9 = new BaseRcChannel(Parent);
                        _instance.channel10 = new BaseRcChannel(Parent);
                        _instance.channel11 = new BaseRcChannel(Parent);
                        _instance.channel12 = new BaseRcChannel(Parent);
                        // Built last, together with planeCustonData. openAllMask writes a field on
                        // every item, so all of them must exist before any Sync call; this holds
                        // because a Sync call needs the instance that only this method returns.
                        _instance.magnetic = new BaseMagnetic(Parent);
                        _instance.planeCustonData = new BaseCustomDroneTypeData(Parent);
                    }
                }
            }

            // Never null here: either the instance existed before the call, or it was assigned
            // inside the lock above.
            return _instance;
        }

        /// <summary>
        /// Sets the mask flag on every page item at once. Each Sync method sets it to true
        /// before its batch of updates and back to false at the end. A new page item added to this
        /// class must also be added here, or it stays outside that bracket. The engine test item is
        /// not in this list.
        /// </summary>
        private void openAllMask(bool m)
        {
            // Each item's mask is written directly, with no count or check of its old value, so
            // the calls do not nest. Calling openAllMask(true) twice and then openAllMask(false)
            // once leaves every mask false.
            droneType.mask = m;
            fixImuPos.mask = m;
            fixGnsPos.mask = m;
            baseGain.mask = m;
            attGain.mask = m;
            stabGain.mask = m;
            stickGain.mask = m;
            rotateGain.mask = m;
            velGain.mask = m;
            lpGain.mask = m;
            speedLimit.mask = m;
            attrLimit.mask = m;
            channel1.mask = m;
            channel2.mask = m;
            channel3.mask = m;
            channel4.mask = m;
            channel5.mask = m;
            channel6.mask = m;
            channel7.mask = m;
            channel8.mask = m;
            channel9.mask = m;
            channel10.mask = m;
            channel11.mask = m;
            channel12.mask = m;
            magnetic.mask = m;
            planeCustonData.mask = m;
        }

        /// <summary>
        /// Handles live APU1 data. Stretches the calibration range of channels 1 to 4 while
        /// BaseChannel is on, then scales channels 1 to 8 for display and shows the motor test
        /// state.
        /// </summary>
        public void onQuarofenAssistantApu1Change(object sender,
                                              DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenAssistantApu1 e)
        {
            // While calibration is on, Max only grows and Min only shrinks, so the range becomes
            // the widest travel seen on each stick. Convert.ToInt16 throws OverflowException if a
            // raw value is outside the short range.
            if (BaseChannel == true)
            {
                // Convert.ToInt16 runs again for each comparison and assignment. Example: stored
                // Max 2000 and raw 2100 set Max to 2100; a later raw 2050 fails the test and
                // leaves Max at 2100.
                if (channel1.Max < Convert.ToInt16(e.Rc.CH1.Current))
                {
                    channel1.Max = Convert.ToInt16(e.Rc.CH1.Current);
                }

                // Min is tested after Max with a separate if, not with else. A single sample can
                // therefore change both bounds when it lies above the stored Max and below the
                // stored Min.
                if (channel1.Min > Convert.ToInt16(e.Rc.CH1.Current))
                {
                    channel1.Min = Convert.ToInt16(e.Rc.CH1.Current);
                }

                // Channels 2, 3 and 4 repeat the channel 1 rule, each against its own stored Max
                // and Min, so one channel's range never affects another.
                if (channel2.Max < Convert.ToInt16(e.Rc.CH2.Current))
                {
                    channel2.Max = Convert.ToInt16(e.Rc.CH2.Current);
                }

                if (channel2.Min > Convert.ToInt16(e.Rc.CH2.Current))
                {
                    channel2.Min = Convert.ToInt16(e.Rc.CH2.Current);
                }

                if (channel3.Max < Convert.ToInt16(e.Rc.CH3.Current))
                {
                    channel3.Max = Convert.ToInt16(e.Rc.CH3.Current);
                }

                if (channel3.Min > Convert.ToInt16(e.Rc.CH3.Current))
                {
                    channel3.Min = Convert.ToInt16(e.Rc.CH3.Current);
                }

                // Channel 4 is the last one widened; channels 5 to 12 keep their read-back range
                // however far their sticks travel.
                if (channel4.Max < Convert.ToInt16(e.Rc.CH4.Current))
                {
                    channel4.Max = Convert.ToInt16(e.Rc.CH4.Current);
                }

                if (channel4.Min > Convert.ToInt16(e.Rc.CH4.Current))
                {
                    channel4.Min = Convert.ToInt16(e.Rc.CH4.Current);
                }
            }

            // Equal Max and Min means no usable range, so the channel reads 0 instead of dividing
            // by zero.
            if (channel1.Max != channel1.Min)
            {
                // Each half of the travel is scaled on its own, so Mid maps to 0, Max to 1000 and
                // Min to -1000 even when the stick centre is off-centre. Example: Mid 1500, Max
                // 2000, Min 1000; a raw 1800 gives 300 / 500 * 1000 = 600 and a raw 1200 gives
                // -300 / 500 * 1000 = -600.
                if (e.Rc.CH1.Current > channel1.Mid)
                {
                    // The float result is cast to short, so the fraction is dropped toward zero:
                    // 0.6004 * 1000 = 600.4 shows as 600. A raw value beyond Max or Min gives more
                    // than 1000 or less than -1000.
                    channel1.Current = (short)((float)(e.Rc.CH1.Current - channel1.Mid) / (float)(channel1.Max - channel1.Mid) * 1000);
                }
                else
                {
                    // This branch takes raw values at or below Mid, so a raw value equal to Mid
                    // gives 0. Example with Mid 1500 and Min 1000: raw 1000 gives -500 / 500 *
                    // 1000 = -1000 and raw 1250 gives -250 / 500 * 1000 = -500.
                    channel1.Current = (short)((float)(e.Rc.CH1.Current - channel1.Mid) / (float)(channel1.Mid - channel1.Min) * 1000);
                }
            }
            else
            {
                // Zero is the same reading a centred stick gives, so a channel with no range shows
                // as centred rather than at either end. Max, Mid and Min are not touched here, so
                // the next sample after a range is stored is scaled normally.
                channel1.Current = 0;
            }

            // Channels 2 to 4 use the same two-half scaling as channel 1, each against its own
            // Max, Mid and Min.
            if (channel2.Max != channel2.Min)
            {
                if (e.Rc.CH2.Current > channel2.Mid)
                {
                    // Example with uneven halves: Mid 1520, Max 2000, Min 1000. Raw 1760 gives 240
                    // / 480 * 1000 = 500, while raw 1260 gives -260 / 520 * 1000 = -500, so equal
                    // stick fractions read equal and opposite.
                    channel2.Current = (short)((float)(e.Rc.CH2.Current - channel2.Mid) / (float)(channel2.Max - channel2.Mid) * 1000);
                }
                else
                {
                    channel2.Current = (short)((float)(e.Rc.CH2.Current - channel2.Mid) / (float)(channel2.Mid - channel2.Min) * 1000);
                }
            }
            else
            {
                channel2.Current = 0;
            }

            // Channel 3 follows the same rule; the float division keeps fractions until the final
            // cast, so 0.25 * 1000 gives 250 rather than 0 from integer division.
            if (channel3.Max != channel3.Min)
            {
                if (e.Rc.CH3.Current > channel3.Mid)
                {
                    channel3.Current = (short)((float)(e.Rc.CH3.Current - channel3.Mid) / (float)(channel3.Max - channel3.Mid) * 1000);
                }
                else
                {
                    channel3.Current = (short)((float)(e.Rc.CH3.Current - channel3.Mid) / (float)(channel3.Mid - channel3.Min) * 1000);
                }
            }
            else
            {
                channel3.Current = 0;
            }

            // Channel 4 is the last channel scaled around its stored Mid.
            if (channel4.Max != channel4.Min)
            {
                if (e.Rc.CH4.Current > channel4.Mid)
                {
                    channel4.Current = (short)((float)(e.Rc.CH4.Current - channel4.Mid) / (float)(channel4.Max - channel4.Mid) * 1000);
                }
                else
                {
                    channel4.Current = (short)((float)(e.Rc.CH4.Current - channel4.Mid) / (float)(channel4.Mid - channel4.Min) * 1000);
                }
            }
            else
            {
                channel4.Current = 0;
            }

            // Channels 5 to 8 use a fixed scale and do not use their stored Max, Mid or Min. A raw
            // 3300 gives -1000 and a raw 5820 gives 2520 / 1.26 - 1000 = 1000. Convert.ToInt16
            // rounds half to even and throws OverflowException outside the short range.
            channel5.Current = Convert.ToInt16((e.Rc.CH5.Current - 3300) / 1.26 - 1000);
            // The division is done in double because 1.26 is a double literal. Example: raw 3930
            // gives 630 / 1.26 - 1000 = 500 - 1000 = -500.
            channel6.Current = Convert.ToInt16((e.Rc.CH6.Current - 3300) / 1.26 - 1000);
            // Raw 4560 maps to 0: 1260 / 1.26 - 1000 = 1000 - 1000 = 0.
            channel7.Current = Convert.ToInt16((e.Rc.CH7.Current - 3300) / 1.26 - 1000);
            // Raw values below 3300 read below -1000, for example 3174 gives -126 / 1.26 - 1000 =
            // -100 - 1000 = -1100. No clamp is applied, so values past either end are shown as
            // they come out.
            channel8.Current = Convert.ToInt16((e.Rc.CH8.Current - 3300) / 1.26 - 1000);

            // Only states 0, 1 and 2 change the label; any other value leaves the last label
            // shown.
            switch (e.Type.EngineTestState)
            {
                // Each label replaces the previous one. For states 0 and 1 only the label changes,
                // and the stored EngineTestState is left as it was.
                case 0: EngineTest.EngineStatShow = "电机测试"; break;
                case 1: EngineTest.EngineStatShow = "电机测试中..."; break;
                // Once the completion label is shown, the stored test state is reset to 0 so the
                // next test starts from idle.
                case 2: EngineTest.EngineStatShow = "电机测试完成..."; EngineTest.EngineTestState = 0; break;
            }
        }

        /// <summary>
        /// Handles live IMU data and shows compass calibration progress. Type 0 and type 1 use
        /// different step lists and different text.
        /// </summary>
        public void onQuarofenAssistantImuChange(object sender,
                                              DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenAssistantImu e)
        {
            // In type 0 the done state 0x06 maps to step 4, while in type 1 it maps to step 6, so
            // the step number depends on the type. The failed state 0x07 resets the step to 0 and
            // gives the start label back to the button.
            if (e.Magnetic.MagneticType == 0)
            {
                // Each case sets the step number, hint and button label together, so the three
                // stay consistent for every state listed.
                switch (e.Magnetic.MagneticState)
                {
                    // States 0x01 to 0x03 all set the same button label, and only the done and
                    // fail cases restore the other button label, so the button text changes only
                    // at the start and end of a calibration.
                    case 0x01: magnetic.CaliStateProcess = 1; magnetic.MagneticHit = "水平校准开始阶段"; magnetic.MagneticButton = "校准中..."; break;
                    case 0x02: magnetic.CaliStateProcess = 2; magnetic.MagneticHit = "水平校准备中..."; magnetic.MagneticButton = "校准中..."; break;
                    case 0x03: magnetic.CaliStateProcess = 3; magnetic.MagneticHit = "水平校准中..."; magnetic.MagneticButton = "校准中..."; break;
                    // MAG_CMD_DONE and MAG_CMD_FAIL are used as case labels, so they must be
                    // compile-time constants, and the compiler rejects the switch if either one
                    // equals 0x01, 0x02, 0x03 or each other.
                    case MagState.MAG_CMD_DONE: magnetic.CaliStateProcess = 4; magnetic.MagneticHit = "水平校准完成"; magnetic.MagneticButton = "开始校准"; break;
                    case MagState.MAG_CMD_FAIL: magnetic.CaliStateProcess = 0; magnetic.MagneticHit = "水平校准失败"; magnetic.MagneticButton = "开始校准"; break;
                    // An unknown state only clears the hint; the step number and the button label
                    // keep their last values.
                    default: magnetic.MagneticHit = ""; break;
                }
            }

            // A separate if, not else if. Both blocks cannot run for one packet because
            // MagneticType cannot be 0 and 1 at once, and any other type value changes nothing in
            // magnetic.
            if (e.Magnetic.MagneticType == 1)
            {
                // Type 1 has two more states than type 0 (0x04 and 0x05), for the second stage of
                // the calibration.
                switch (e.Magnetic.MagneticState)
                {
                    // The step number rises by one per state through 0x05, so a type 1 calibration
                    // passes steps 1 to 5 before done sets 6.
                    case 0x01: magnetic.CaliStateProcess = 1; magnetic.MagneticHit = "三轴校准开始阶段"; magnetic.MagneticButton = "校准中..."; break;
                    case 0x02: magnetic.CaliStateProcess = 2; magnetic.MagneticHit = "三轴水平校准准备中..."; magnetic.MagneticButton = "校准中..."; break;
                    case 0x03: magnetic.CaliStateProcess = 3; magnetic.MagneticHit = "三轴水平校准中..."; magnetic.MagneticButton = "校准中..."; break;
                    // 0x04 and 0x05 are handled only in this block; under type 0 they fall to
                    // default and only clear the hint.
                    case 0x04: magnetic.CaliStateProcess = 4; magnetic.MagneticHit = "三轴垂直校准准备中..."; magnetic.MagneticButton = "校准中..."; break;
                    case 0x05: magnetic.CaliStateProcess = 5; magnetic.MagneticHit = "三轴垂直校准中..."; magnetic.MagneticButton = "校准中..."; break;
                    // Done uses a different hint from the type 0 done case, but the same button
                    // label that every done and fail case restores.
                    case MagState.MAG_CMD_DONE: magnetic.CaliStateProcess = 6; magnetic.MagneticHit = "校准完成"; magnetic.MagneticButton = "开始校准"; break;
                    case MagState.MAG_CMD_FAIL: magnetic.CaliStateProcess = 0; magnetic.MagneticHit = "三轴校准失败"; magnetic.MagneticButton = "开始校准"; break;
                    // As in type 0, an unknown state clears only the hint, so the step number
                    // stays where the last known state left it.
                    default: magnetic.MagneticHit = ""; break;
                }
            }
        }

        /// <summary>
        /// Reads IMU and GNSS mounting offsets back into the page. Any value that differs from what
        /// is shown is replaced and marked with ReflushColor; an unchanged value is set back to
        /// NormalColor, so only values changed by this read stay highlighted.
        /// </summary>
        public void SyncImuPurP(BackgroundData backdata)
        {
            // Masks are raised before any field changes and lowered only after the last one.
            // Nothing here catches exceptions, so an exception from any step in between ends the
            // method with every mask still true.
            openAllMask(true);
            // The GUID is stored even though nothing here compares it; the getter exposes it to
            // callers.
            imuGUID = backdata.Imu.Guid;

            // Values are compared as the strings Convert.ToString makes, so the result follows the
            // current culture's number format. A value typed with different formatting, such as
            // "1.0" against "1", counts as changed.
            if (fixImuPos.ImuX == Convert.ToString(backdata.Imu.Pos.ImuPosition.XPoint))
            {
                // On a match only the colour is reset. A highlight left by an earlier PurP sync is
                // therefore cleared as soon as a later read brings the same value again.
                fixImuPos.imuXColor.Color = myParent.NormalColor;
            }
            else
            {
                // Example: the page shows "12" and the read-back gives 15. The text becomes "15"
                // and the field turns ReflushColor; reading 15 again next time finds a match and
                // sets NormalColor.
                fixImuPos.ImuX = Convert.ToString(backdata.Imu.Pos.ImuPosition.XPoint);
                // Only the Color of the existing brush changes, not the brush object, so anything
                // holding that brush sees the new colour. If the brush were a frozen WPF brush,
                // setting Color would throw InvalidOperationException.
                fixImuPos.imuXColor.Color = myParent.ReflushColor;
            }

            // Y and Z follow the same compare-then-copy rule as X, each with its own brush, so a
            // change on one axis highlights only that axis.
            if (fixImuPos.ImuY == Convert.ToString(backdata.Imu.Pos.ImuPosition.YPoint))
            {
                fixImuPos.imuYColor.Color = myParent.NormalColor;
            }
            else
            {
                fixImuPos.ImuY = Convert.ToString(backdata.Imu.Pos.ImuPosition.YPoint);
                fixImuPos.imuYColor.Color = myParent.ReflushColor;
            }

            if (fixImuPos.ImuZ == Convert.ToString(backdata.Imu.Pos.ImuPosition.ZPoint))
            {
                fixImuPos.imuZColor.Color = myParent.NormalColor;
            }
            else
            {
                fixImuPos.ImuZ = Convert.ToString(backdata.Imu.Pos.ImuPosition.ZPoint);
                fixImuPos.imuZColor.Color = myParent.ReflushColor;
            }

            // The GNSS offsets come from GpsPosition in the same IMU read-back, not from a
            // separate packet, so they always refresh together with the IMU offsets.
            if (fixGnsPos.GnsX == Convert.ToString(backdata.Imu.Pos.GpsPosition.XPoint))
            {
                fixGnsPos.GnsXColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsX = Convert.ToString(backdata.Imu.Pos.GpsPosition.XPoint);
                fixGnsPos.GnsXColor.Color = myParent.ReflushColor;
            }

            if (fixGnsPos.GnsY == Convert.ToString(backdata.Imu.Pos.GpsPosition.YPoint))
            {
                fixGnsPos.GnsYColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsY = Convert.ToString(backdata.Imu.Pos.GpsPosition.YPoint);
                fixGnsPos.GnsYColor.Color = myParent.ReflushColor;
            }

            if (fixGnsPos.GnsZ == Convert.ToString(backdata.Imu.Pos.GpsPosition.ZPoint))
            {
                fixGnsPos.GnsZColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsZ = Convert.ToString(backdata.Imu.Pos.GpsPosition.ZPoint);
                fixGnsPos.GnsZColor.Color = myParent.ReflushColor;
            }

            // GnsA comes from APoint and is handled like the three axes, with its own brush
            // GnsAColor.
            if (fixGnsPos.GnsA == Convert.ToString(backdata.Imu.Pos.GpsPosition.APoint))
            {
                fixGnsPos.GnsAColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsA = Convert.ToString(backdata.Imu.Pos.GpsPosition.APoint);
                fixGnsPos.GnsAColor.Color = myParent.ReflushColor;
            }

            // The Dgns text properties take DXPoint, DYPoint and DZPoint. Their brushes are
            // spelled DGnsXColor, DGnsYColor and DGnsZColor, with a capital G, unlike the text
            // properties.
            if (fixGnsPos.DgnsX == Convert.ToString(backdata.Imu.Pos.GpsPosition.DXPoint))
            {
                fixGnsPos.DGnsXColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.DgnsX = Convert.ToString(backdata.Imu.Pos.GpsPosition.DXPoint);
                fixGnsPos.DGnsXColor.Color = myParent.ReflushColor;
            }

            if (fixGnsPos.DgnsY == Convert.ToString(backdata.Imu.Pos.GpsPosition.DYPoint))
            {
                fixGnsPos.DGnsYColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.DgnsY = Convert.ToString(backdata.Imu.Pos.GpsPosition.DYPoint);
                fixGnsPos.DGnsYColor.Color = myParent.ReflushColor;
            }

            if (fixGnsPos.DgnsZ == Convert.ToString(backdata.Imu.Pos.GpsPosition.DZPoint))
            {
                fixGnsPos.DGnsZColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.DgnsZ = Convert.ToString(backdata.Imu.Pos.GpsPosition.DZPoint);
                fixGnsPos.DGnsZColor.Color = myParent.ReflushColor;
            }

            // The usage flags are copied without any colour change, so they are never highlighted.
            fixGnsPos.GnsUsingFlag = Convert.ToBoolean(backdata.Imu.Pos.GpsPosition.GNSUsing_Flag);
            // Convert.ToBoolean gives false for a numeric 0 and true for any other number, so a
            // flag value of 2 reads the same as 1.
            fixGnsPos.DgnsUsingFlag = Convert.ToBoolean(backdata.Imu.Pos.GpsPosition.DGNSUsing_Flag);
            fixGnsPos.DoubleAntennaUsingFlag = Convert.ToBoolean(backdata.Imu.Pos.GpsPosition.DGNSAntennaUsing_Flag);

            // The calibration type from the read-back is stored so the page matches the compass
            // data.
            magnetic.Calitype = backdata.Imu.Magnetic.MagneticType;

            // Lowered after Calitype, so every write in this method, colours and flags included,
            // happens while the masks are true.
            openAllMask(false);
        }

        /// <summary>
        /// Same copy as SyncImuPurP, but every field ends up with NormalColor whether it
        /// changed or not, so this one clears all highlights.
        /// </summary>
        public void SyncImu(BackgroundData backdata)
        {
            // Opens the same masked span as SyncImuPurP, before the GUID or any offset is written.
            openAllMask(true);
            // The GUID is stored here as well, so either IMU Sync keeps ImuGUID current.
            imuGUID = backdata.Imu.Guid;
            if (fixImuPos.ImuX == Convert.ToString(backdata.Imu.Pos.ImuPosition.XPoint))
            {
                fixImuPos.imuXColor.Color = myParent.NormalColor;
            }
            else
            {
                // The text is replaced exactly as in SyncImuPurP, but the brush gets NormalColor
                // on this path too. After this call no IMU or GNSS offset is highlighted,
                // including offsets highlighted by an earlier SyncImuPurP.
                fixImuPos.ImuX = Convert.ToString(backdata.Imu.Pos.ImuPosition.XPoint);
                fixImuPos.imuXColor.Color = myParent.NormalColor;
            }

            if (fixImuPos.ImuY == Convert.ToString(backdata.Imu.Pos.ImuPosition.YPoint))
            {
                fixImuPos.imuYColor.Color = myParent.NormalColor;
            }
            else
            {
                fixImuPos.ImuY = Convert.ToString(backdata.Imu.Pos.ImuPosition.YPoint);
                fixImuPos.imuYColor.Color = myParent.NormalColor;
            }

            if (fixImuPos.ImuZ == Convert.ToString(backdata.Imu.Pos.ImuPosition.ZPoint))
            {
                fixImuPos.imuZColor.Color = myParent.NormalColor;
            }
            else
            {
                fixImuPos.ImuZ = Convert.ToString(backdata.Imu.Pos.ImuPosition.ZPoint);
                fixImuPos.imuZColor.Color = myParent.NormalColor;
            }

            // The GNSS offsets repeat the same copy, with NormalColor on both branches.
            if (fixGnsPos.GnsX == Convert.ToString(backdata.Imu.Pos.GpsPosition.XPoint))
            {
                fixGnsPos.GnsXColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsX = Convert.ToString(backdata.Imu.Pos.GpsPosition.XPoint);
                fixGnsPos.GnsXColor.Color = myParent.NormalColor;
            }

            if (fixGnsPos.GnsY == Convert.ToString(backdata.Imu.Pos.GpsPosition.YPoint))
            {
                fixGnsPos.GnsYColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsY = Convert.ToString(backdata.Imu.Pos.GpsPosition.YPoint);
                fixGnsPos.GnsYColor.Color = myParent.NormalColor;
            }

            if (fixGnsPos.GnsZ == Convert.ToString(backdata.Imu.Pos.GpsPosition.ZPoint))
            {
                fixGnsPos.GnsZColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.GnsZ = Convert.ToString(backdata.Imu.Pos.GpsPosition.ZPoint);
                fixGnsPos.GnsZColor.Color = myParent.NormalColor;
            }

            if (fixGnsPos.GnsA == Convert.ToString(backdata.Imu.Pos.GpsPosition.APoint))
            {
                fixGnsPos.GnsAColor.Color = myParent.NormalColor;
            }
            else
            {
                // GnsA follows the same rule; only the text can change here, never the colour
                // choice.
                fixGnsPos.GnsA = Convert.ToString(backdata.Imu.Pos.GpsPosition.APoint);
                fixGnsPos.GnsAColor.Color = myParent.NormalColor;
            }

            if (fixGnsPos.DgnsX == Convert.ToString(backdata.Imu.Pos.GpsPosition.DXPoint))
            {
                fixGnsPos.DGnsXColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.DgnsX = Convert.ToString(backdata.Imu.Pos.GpsPosition.DXPoint);
                fixGnsPos.DGnsXColor.Color = myParent.NormalColor;
            }

            if (fixGnsPos.DgnsY == Convert.ToString(backdata.Imu.Pos.GpsPosition.DYPoint))
            {
                fixGnsPos.DGnsYColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.DgnsY = Convert.ToString(backdata.Imu.Pos.GpsPosition.DYPoint);
                fixGnsPos.DGnsYColor.Color = myParent.NormalColor;
            }

            if (fixGnsPos.DgnsZ == Convert.ToString(backdata.Imu.Pos.GpsPosition.DZPoint))
            {
                fixGnsPos.DGnsZColor.Color = myParent.NormalColor;
            }
            else
            {
                fixGnsPos.DgnsZ = Convert.ToString(backdata.Imu.Pos.GpsPosition.DZPoint);
                fixGnsPos.DGnsZColor.Color = myParent.NormalColor;
            }

            // The usage flags are copied just as in SyncImuPurP, with no brush involved.
            fixGnsPos.GnsUsingFlag = Convert.ToBoolean(backdata.Imu.Pos.GpsPosition.GNSUsing_Flag);
            fixGnsPos.DgnsUsingFlag = Convert.ToBoolean(backdata.Imu.Pos.GpsPosition.DGNSUsing_Flag);
            fixGnsPos.DoubleAntennaUsingFlag = Convert.ToBoolean(backdata.Imu.Pos.GpsPosition.DGNSAntennaUsing_Flag);

            // Calitype is overwritten from this read-back too, so both IMU syncs leave it matching
            // the device's calibration type.
            magnetic.Calitype = backdata.Imu.Magnetic.MagneticType;

            // Closes the masked span for every item, including the items this method did not
            // write.
            openAllMask(false);
        }

        /// <summary>
        /// Reads gains, limits, RC calibration, drone type and custom motor mixing back from APU1.
        /// Values that differ from what is shown are replaced and marked with ReflushColor;
        /// unchanged ones go back to NormalColor.
        /// </summary>
        public void SyncApu1PurP(BackgroundData backdata)
        {
            // Opens the masked span before the GUID and the first gain are written.
            openAllMask(true);
            // The APU1 GUID is stored on every read and exposed through Apu1GUID.
            apu1GUID = backdata.Apu1.Guid;
            // Each field takes the same three steps: compare the shown text with the read-back
            // converted to text, copy it when different, and pick the brush colour from that
            // comparison.
            if (baseGain.Pitch == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Pitch))
            {
                baseGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                // The read-back is formatted by Convert.ToString, so a fractional value takes the
                // current culture's decimal separator. The same 0.6 is stored as "0.6" under one
                // culture and "0,6" under a culture that uses a comma.
                baseGain.Pitch = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Pitch);
                baseGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (baseGain.Roll == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Roll))
            {
                baseGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                baseGain.Roll = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Roll);
                baseGain.RollColor.Color = myParent.ReflushColor;
            }

            if (baseGain.Yaw == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Yaw))
            {
                baseGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                baseGain.Yaw = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Yaw);
                baseGain.YawColor.Color = myParent.ReflushColor;
            }

            if (baseGain.Vert == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Vert))
            {
                baseGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                baseGain.Vert = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Vert);
                baseGain.VertColor.Color = myParent.ReflushColor;
            }

            // The att group copies only Pitch, Roll and Yaw, matching the axes it gets in
            // SyncApu1.
            if (attGain.Pitch == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Pitch))
            {
                attGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                attGain.Pitch = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Pitch);
                attGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (attGain.Roll == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Roll))
            {
                attGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                attGain.Roll = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Roll);
                attGain.RollColor.Color = myParent.ReflushColor;
            }

            if (attGain.Yaw == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Yaw))
            {
                attGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                attGain.Yaw = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Yaw);
                attGain.YawColor.Color = myParent.ReflushColor;
            }

            // The stab group copies all four axes, Vert included.
            if (stabGain.Pitch == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Pitch))
            {
                stabGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Pitch = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Pitch);
                stabGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (stabGain.Roll == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Roll))
            {
                stabGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Roll = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Roll);
                stabGain.RollColor.Color = myParent.ReflushColor;
            }

            if (stabGain.Yaw == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Yaw))
            {
                stabGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Yaw = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Yaw);
                stabGain.YawColor.Color = myParent.ReflushColor;
            }

            if (stabGain.Vert == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Vert))
            {
                stabGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Vert = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Vert);
                stabGain.VertColor.Color = myParent.ReflushColor;
            }

            // The groups from here to lp read advancesGainData. Stick copies just Pitch and Roll.
            if (stickGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Pitch))
            {
                stickGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                stickGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Pitch);
                stickGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (stickGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Roll))
            {
                stickGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                stickGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Roll);
                stickGain.RollColor.Color = myParent.ReflushColor;
            }

            // Rotate copies Pitch, Roll and Yaw.
            if (rotateGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Pitch))
            {
                rotateGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                rotateGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Pitch);
                rotateGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (rotateGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Roll))
            {
                rotateGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                rotateGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Roll);
                rotateGain.RollColor.Color = myParent.ReflushColor;
            }

            if (rotateGain.Yaw == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Yaw))
            {
                rotateGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                rotateGain.Yaw = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Yaw);
                rotateGain.YawColor.Color = myParent.ReflushColor;
            }

            // Vel copies Pitch, Roll and Vert, with no Yaw.
            if (velGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Pitch))
            {
                velGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                velGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Pitch);
                velGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (velGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Roll))
            {
                velGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                velGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Roll);
                velGain.RollColor.Color = myParent.ReflushColor;
            }
            if (velGain.Vert == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Vert))
            {
                velGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                velGain.Vert = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Vert);
                velGain.VertColor.Color = myParent.ReflushColor;
            }

            // Lp copies all four axes.
            if (lpGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Pitch))
            {
                lpGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Pitch);
                lpGain.PitchColor.Color = myParent.ReflushColor;
            }

            if (lpGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Roll))
            {
                lpGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Roll);
                lpGain.RollColor.Color = myParent.ReflushColor;
            }

            if (lpGain.Yaw == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Yaw))
            {
                lpGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Yaw = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Yaw);
                lpGain.YawColor.Color = myParent.ReflushColor;
            }

            if (lpGain.Vert == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Vert))
            {
                lpGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Vert = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Vert);
                lpGain.VertColor.Color = myParent.ReflushColor;
            }

            if (speedLimit.MaxLatVert == Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLonVert))
            {
                speedLimit.LatColor.Color = myParent.NormalColor;
            }
            else
            {
                speedLimit.MaxLatVert = Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLonVert);
                speedLimit.LatColor.Color = myParent.ReflushColor;
            }

            if (speedLimit.MaxLonVert == Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLatVert))
            {
                speedLimit.LonColor.Color = myParent.NormalColor;
            }
            else
            {
                speedLimit.MaxLonVert = Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLatVert);
                speedLimit.LonColor.Color = myParent.ReflushColor;
            }

            if (speedLimit.MaxVerVert == Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxVerVert))
            {
                speedLimit.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                speedLimit.MaxVerVert = Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxVerVert);
                speedLimit.VertColor.Color = myParent.ReflushColor;
            }

            // The attitude limits copy pitch and roll, each with its own brush, by the same
            // compare-then-copy rule.
            if (attrLimit.PitchLimit == Convert.ToString(backdata.Apu1.Gain.attrLimit.PitchLimit))
            {
                attrLimit.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                attrLimit.PitchLimit = Convert.ToString(backdata.Apu1.Gain.attrLimit.PitchLimit);
                attrLimit.PitchColor.Color = myParent.ReflushColor;
            }

            if (attrLimit.RollLimit == Convert.ToString(backdata.Apu1.Gain.attrLimit.RollLimit))
            {
                attrLimit.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                attrLimit.RollLimit = Convert.ToString(backdata.Apu1.Gain.attrLimit.RollLimit);
                attrLimit.RollColor.Color = myParent.ReflushColor;
            }

            // RC calibration is copied with no comparison and no colour. This replaces any range
            // that was widened in the live handler while BaseChannel was on.
            channel1.Max = backdata.Apu1.Rc.CH1.Max;
            // Mid is stored between Max and Min. The live handler reads all three for channels 1
            // to 4, so this read-back changes the scaling of the next live sample.
            channel1.Mid = backdata.Apu1.Rc.CH1.Mid;
            channel1.Min = backdata.Apu1.Rc.CH1.Min;

            channel2.Max = backdata.Apu1.Rc.CH2.Max;
            channel2.Mid = backdata.Apu1.Rc.CH2.Mid;
            channel2.Min = backdata.Apu1.Rc.CH2.Min;

            channel3.Max = backdata.Apu1.Rc.CH3.Max;
            channel3.Mid = backdata.Apu1.Rc.CH3.Mid;
            channel3.Min = backdata.Apu1.Rc.CH3.Min;

            channel4.Max = backdata.Apu1.Rc.CH4.Max;
            channel4.Mid = backdata.Apu1.Rc.CH4.Mid;
            channel4.Min = backdata.Apu1.Rc.CH4.Min;

            // Calibration for channels 5 to 12 is stored the same way and is available to any
            // reader of CH5 to CH12.
            channel5.Max = backdata.Apu1.Rc.CH5.Max;
            channel5.Mid = backdata.Apu1.Rc.CH5.Mid;
            channel5.Min = backdata.Apu1.Rc.CH5.Min;

            channel6.Max = backdata.Apu1.Rc.CH6.Max;
            channel6.Mid = backdata.Apu1.Rc.CH6.Mid;
            channel6.Min = backdata.Apu1.Rc.CH6.Min;

            channel7.Max = backdata.Apu1.Rc.CH7.Max;
            channel7.Mid = backdata.Apu1.Rc.CH7.Mid;
            channel7.Min = backdata.Apu1.Rc.CH7.Min;

            channel8.Max = backdata.Apu1.Rc.CH8.Max;
            channel8.Mid = backdata.Apu1.Rc.CH8.Mid;
            channel8.Min = backdata.Apu1.Rc.CH8.Min;

            // Channels 9 to 12 get only this calibration from read-back; their Current is left as
            // it was.
            channel9.Max = backdata.Apu1.Rc.CH9.Max;
            channel9.Mid = backdata.Apu1.Rc.CH9.Mid;
            channel9.Min = backdata.Apu1.Rc.CH9.Min;

            channel10.Max = backdata.Apu1.Rc.CH10.Max;
            channel10.Mid = backdata.Apu1.Rc.CH10.Mid;
            channel10.Min = backdata.Apu1.Rc.CH10.Min;

            channel11.Max = backdata.Apu1.Rc.CH11.Max;
            channel11.Mid = backdata.Apu1.Rc.CH11.Mid;
            channel11.Min = backdata.Apu1.Rc.CH11.Min;

            channel12.Max = backdata.Apu1.Rc.CH12.Max;
            channel12.Mid = backdata.Apu1.Rc.CH12.Mid;
            channel12.Min = backdata.Apu1.Rc.CH12.Min;

            // Every case, including default, stores the same value, so any sub type is accepted
            // and stored. This method writes SubTypeP, while SyncApu1 writes SubType.
            switch (backdata.Apu1.Type.subDroneType)
            {
                case 0x80: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x81: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x82: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x83: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x84: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x85: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x86: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                // The case labels cover low values 0x0 to 0x9 and high values 0x80 to 0x86. Their
                // order does not change which label matches, and every label leads to the same
                // assignment.
                case 0x0: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x1: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x2: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x3: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x4: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x5: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x6: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x7: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x8: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                case 0x9: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
                default: droneType.SubTypeP = backdata.Apu1.Type.subDroneType; break;
            }

            // The stored test state comes from the read-back, so a test state reset by the live
            // handler is replaced here.
            engineTest.EngineTestState = backdata.Apu1.Type.EngineTestState;
            // The eight per-motor mixing entries are read only for sub type 0x09. For any other
            // type they keep their old text and colours.
            if (backdata.Apu1.Type.subDroneType == 0x09)
            {
                // For each motor, MP, MR, MT and MY take the Pitch, Roll, Thr and Yaw mixing
                // values, compared as strings like the other fields.
                if (planeCustonData.M1.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Pitch))
                {
                    // The checks run by entry kind: MP for all eight motors first, then MR, MT and
                    // MY, 32 compare-and-copy steps in all.
                    planeCustonData.M1.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    // Example: M1.MP shows "1" and the read-back gives -1. MP becomes "-1" and its
                    // brush turns ReflushColor, while M1's other three entries are judged on their
                    // own values.
                    planeCustonData.M1.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Pitch);
                    planeCustonData.M1.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M2.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Pitch))
                {
                    planeCustonData.M2.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Pitch);
                    planeCustonData.M2.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M3.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Pitch))
                {
                    planeCustonData.M3.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Pitch);
                    planeCustonData.M3.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M4.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Pitch))
                {
                    planeCustonData.M4.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Pitch);
                    planeCustonData.M4.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M5.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Pitch))
                {
                    planeCustonData.M5.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Pitch);
                    planeCustonData.M5.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M6.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Pitch))
                {
                    planeCustonData.M6.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Pitch);
                    planeCustonData.M6.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M7.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Pitch))
                {
                    planeCustonData.M7.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Pitch);
                    planeCustonData.M7.MPColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M8.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Pitch))
                {
                    planeCustonData.M8.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Pitch);
                    planeCustonData.M8.MPColor.Color = myParent.ReflushColor;
                }

                // The MR entries for M1 to M8 take the Roll values in the same motor order.
                if (planeCustonData.M1.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Roll))
                {
                    planeCustonData.M1.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M1.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Roll);
                    planeCustonData.M1.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M2.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Roll))
                {
                    planeCustonData.M2.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Roll);
                    planeCustonData.M2.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M3.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Roll))
                {
                    planeCustonData.M3.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Roll);
                    planeCustonData.M3.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M4.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Roll))
                {
                    planeCustonData.M4.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Roll);
                    planeCustonData.M4.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M5.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Roll))
                {
                    planeCustonData.M5.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Roll);
                    planeCustonData.M5.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M6.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Roll))
                {
                    planeCustonData.M6.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Roll);
                    planeCustonData.M6.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M7.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Roll))
                {
                    planeCustonData.M7.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Roll);
                    planeCustonData.M7.MRColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M8.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Roll))
                {
                    planeCustonData.M8.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Roll);
                    planeCustonData.M8.MRColor.Color = myParent.ReflushColor;
                }

                // The MT entries take the Thr values, with the same compare-then-copy rule.
                if (planeCustonData.M1.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Thr))
                {
                    planeCustonData.M1.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M1.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Thr);
                    planeCustonData.M1.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M2.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Thr))
                {
                    planeCustonData.M2.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Thr);
                    planeCustonData.M2.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M3.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Thr))
                {
                    planeCustonData.M3.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Thr);
                    planeCustonData.M3.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M4.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Thr))
                {
                    planeCustonData.M4.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Thr);
                    planeCustonData.M4.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M5.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Thr))
                {
                    planeCustonData.M5.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Thr);
                    planeCustonData.M5.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M6.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Thr))
                {
                    planeCustonData.M6.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Thr);
                    planeCustonData.M6.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M7.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Thr))
                {
                    planeCustonData.M7.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Thr);
                    planeCustonData.M7.MTColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M8.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Thr))
                {
                    planeCustonData.M8.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Thr);
                    planeCustonData.M8.MTColor.Color = myParent.ReflushColor;
                }

                // The MY entries take the Yaw values, completing the four entries per motor.
                if (planeCustonData.M1.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Yaw))
                {
                    planeCustonData.M1.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M1.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Yaw);
                    planeCustonData.M1.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M2.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Yaw))
                {
                    planeCustonData.M2.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Yaw);
                    planeCustonData.M2.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M3.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Yaw))
                {
                    planeCustonData.M3.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Yaw);
                    planeCustonData.M3.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M4.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Yaw))
                {
                    planeCustonData.M4.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Yaw);
                    planeCustonData.M4.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M5.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Yaw))
                {
                    planeCustonData.M5.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Yaw);
                    planeCustonData.M5.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M6.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Yaw))
                {
                    planeCustonData.M6.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Yaw);
                    planeCustonData.M6.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M7.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Yaw))
                {
                    planeCustonData.M7.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Yaw);
                    planeCustonData.M7.MYColor.Color = myParent.ReflushColor;
                }

                if (planeCustonData.M8.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Yaw))
                {
                    planeCustonData.M8.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Yaw);
                    planeCustonData.M8.MYColor.Color = myParent.ReflushColor;
                }
            }

            // Reached for every sub type, so the masks come down whether or not the per-motor
            // block ran.
            openAllMask(false);
        }

        /// <summary>
        /// Same copy as SyncApu1PurP, but every field ends up with NormalColor, and the sub
        /// type goes to SubType instead of SubTypeP.
        /// </summary>
        public void SyncApu1(BackgroundData backdata)
        {
            // Opens the masked span before the GUID and gains are touched, in the same order of
            // writes as SyncApu1PurP.
            openAllMask(true);
            // The GUID is stored here as well, so either APU1 Sync keeps Apu1GUID current.
            apu1GUID = backdata.Apu1.Guid;
            if (baseGain.Pitch == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Pitch))
            {
                baseGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                // The text is replaced when it differs, and either way the brush ends at
                // NormalColor. This also clears any ReflushColor left by an earlier SyncApu1PurP.
                baseGain.Pitch = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Pitch);
                baseGain.PitchColor.Color = myParent.NormalColor;
            }

            if (baseGain.Roll == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Roll))
            {
                baseGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                baseGain.Roll = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Roll);
                baseGain.RollColor.Color = myParent.NormalColor;
            }

            if (baseGain.Yaw == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Yaw))
            {
                baseGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                baseGain.Yaw = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Yaw);
                baseGain.YawColor.Color = myParent.NormalColor;
            }

            if (baseGain.Vert == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Vert))
            {
                baseGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                baseGain.Vert = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Base.Vert);
                baseGain.VertColor.Color = myParent.NormalColor;
            }

            // The att gains again copy only Pitch, Roll and Yaw.
            if (attGain.Pitch == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Pitch))
            {
                attGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                attGain.Pitch = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Pitch);
                attGain.PitchColor.Color = myParent.NormalColor;
            }

            if (attGain.Roll == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Roll))
            {
                attGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                attGain.Roll = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Roll);
                attGain.RollColor.Color = myParent.NormalColor;
            }

            if (attGain.Yaw == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Yaw))
            {
                attGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                attGain.Yaw = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Att.Yaw);
                attGain.YawColor.Color = myParent.NormalColor;
            }

            if (stabGain.Pitch == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Pitch))
            {
                stabGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Pitch = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Pitch);
                stabGain.PitchColor.Color = myParent.NormalColor;
            }

            if (stabGain.Roll == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Roll))
            {
                stabGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Roll = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Roll);
                stabGain.RollColor.Color = myParent.NormalColor;
            }

            if (stabGain.Yaw == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Yaw))
            {
                stabGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Yaw = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Yaw);
                stabGain.YawColor.Color = myParent.NormalColor;
            }

            if (stabGain.Vert == Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Vert))
            {
                stabGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                stabGain.Vert = Convert.ToString(backdata.Apu1.Gain.foundationGainData.Stab.Vert);
                stabGain.VertColor.Color = myParent.NormalColor;
            }

            // The advanced gains keep the same axis coverage as in SyncApu1PurP: stick has two
            // axes, rotate three, vel three and lp four.
            if (stickGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Pitch))
            {
                stickGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                stickGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Pitch);
                stickGain.PitchColor.Color = myParent.NormalColor;
            }

            if (stickGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Roll))
            {
                stickGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                stickGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Stick.Roll);
                stickGain.RollColor.Color = myParent.NormalColor;
            }

            if (rotateGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Pitch))
            {
                rotateGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                rotateGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Pitch);
                rotateGain.PitchColor.Color = myParent.NormalColor;
            }

            if (rotateGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Roll))
            {
                rotateGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                rotateGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Roll);
                rotateGain.RollColor.Color = myParent.NormalColor;
            }

            if (rotateGain.Yaw == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Yaw))
            {
                rotateGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                rotateGain.Yaw = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Rotate.Yaw);
                rotateGain.YawColor.Color = myParent.NormalColor;
            }

            if (velGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Pitch))
            {
                velGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                velGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Pitch);
                velGain.PitchColor.Color = myParent.NormalColor;
            }

            if (velGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Roll))
            {
                velGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                velGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Roll);
                velGain.RollColor.Color = myParent.NormalColor;
            }
            if (velGain.Vert == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Vert))
            {
                velGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                velGain.Vert = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Vel.Vert);
                velGain.VertColor.Color = myParent.NormalColor;
            }

            if (lpGain.Pitch == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Pitch))
            {
                lpGain.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Pitch = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Pitch);
                lpGain.PitchColor.Color = myParent.NormalColor;
            }

            if (lpGain.Roll == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Roll))
            {
                lpGain.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Roll = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Roll);
                lpGain.RollColor.Color = myParent.NormalColor;
            }

            if (lpGain.Yaw == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Yaw))
            {
                lpGain.YawColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Yaw = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Yaw);
                lpGain.YawColor.Color = myParent.NormalColor;
            }

            if (lpGain.Vert == Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Vert))
            {
                lpGain.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                lpGain.Vert = Convert.ToString(backdata.Apu1.Gain.advancesGainData.Lp.Vert);
                lpGain.VertColor.Color = myParent.NormalColor;
            }

            if (speedLimit.MaxLatVert == Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLonVert))
            {
                speedLimit.LatColor.Color = myParent.NormalColor;
            }
            else
            {
                speedLimit.MaxLatVert = Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLonVert);
                speedLimit.LatColor.Color = myParent.NormalColor;
            }

            if (speedLimit.MaxLonVert == Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLatVert))
            {
                speedLimit.LonColor.Color = myParent.NormalColor;
            }
            else
            {
                speedLimit.MaxLonVert = Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxLatVert);
                speedLimit.LonColor.Color = myParent.NormalColor;
            }

            if (speedLimit.MaxVerVert == Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxVerVert))
            {
                speedLimit.VertColor.Color = myParent.NormalColor;
            }
            else
            {
                speedLimit.MaxVerVert = Convert.ToString(backdata.Apu1.Gain.speedLimit.MaxVerVert);
                speedLimit.VertColor.Color = myParent.NormalColor;
            }

            // The attitude limits, like every gain above, end in NormalColor whether or not their
            // text changed.
            if (attrLimit.PitchLimit == Convert.ToString(backdata.Apu1.Gain.attrLimit.PitchLimit))
            {
                attrLimit.PitchColor.Color = myParent.NormalColor;
            }
            else
            {
                attrLimit.PitchLimit = Convert.ToString(backdata.Apu1.Gain.attrLimit.PitchLimit);
                attrLimit.PitchColor.Color = myParent.NormalColor;
            }

            if (attrLimit.RollLimit == Convert.ToString(backdata.Apu1.Gain.attrLimit.RollLimit))
            {
                attrLimit.RollColor.Color = myParent.NormalColor;
            }
            else
            {
                attrLimit.RollLimit = Convert.ToString(backdata.Apu1.Gain.attrLimit.RollLimit);
                attrLimit.RollColor.Color = myParent.NormalColor;
            }

            // Both APU1 Sync methods overwrite channel calibration without a comparison. Calling
            // either one while BaseChannel is on resets the widened range of channels 1 to 4 to
            // the read-back values.
            channel1.Max = backdata.Apu1.Rc.CH1.Max;
            channel1.Mid = backdata.Apu1.Rc.CH1.Mid;
            channel1.Min = backdata.Apu1.Rc.CH1.Min;

            channel2.Max = backdata.Apu1.Rc.CH2.Max;
            channel2.Mid = backdata.Apu1.Rc.CH2.Mid;
            channel2.Min = backdata.Apu1.Rc.CH2.Min;

            channel3.Max = backdata.Apu1.Rc.CH3.Max;
            channel3.Mid = backdata.Apu1.Rc.CH3.Mid;
            channel3.Min = backdata.Apu1.Rc.CH3.Min;

            channel4.Max = backdata.Apu1.Rc.CH4.Max;
            channel4.Mid = backdata.Apu1.Rc.CH4.Mid;
            channel4.Min = backdata.Apu1.Rc.CH4.Min;

            channel5.Max = backdata.Apu1.Rc.CH5.Max;
            channel5.Mid = backdata.Apu1.Rc.CH5.Mid;
            channel5.Min = backdata.Apu1.Rc.CH5.Min;

            channel6.Max = backdata.Apu1.Rc.CH6.Max;
            channel6.Mid = backdata.Apu1.Rc.CH6.Mid;
            channel6.Min = backdata.Apu1.Rc.CH6.Min;

            channel7.Max = backdata.Apu1.Rc.CH7.Max;
            channel7.Mid = backdata.Apu1.Rc.CH7.Mid;
            channel7.Min = backdata.Apu1.Rc.CH7.Min;

            channel8.Max = backdata.Apu1.Rc.CH8.Max;
            channel8.Mid = backdata.Apu1.Rc.CH8.Mid;
            channel8.Min = backdata.Apu1.Rc.CH8.Min;

            // Channels 9 to 12 are stored here too, although this class computes no Current for
            // them.
            channel9.Max = backdata.Apu1.Rc.CH9.Max;
            channel9.Mid = backdata.Apu1.Rc.CH9.Mid;
            channel9.Min = backdata.Apu1.Rc.CH9.Min;

            channel10.Max = backdata.Apu1.Rc.CH10.Max;
            channel10.Mid = backdata.Apu1.Rc.CH10.Mid;
            channel10.Min = backdata.Apu1.Rc.CH10.Min;

            channel11.Max = backdata.Apu1.Rc.CH11.Max;
            channel11.Mid = backdata.Apu1.Rc.CH11.Mid;
            channel11.Min = backdata.Apu1.Rc.CH11.Min;

            channel12.Max = backdata.Apu1.Rc.CH12.Max;
            channel12.Mid = backdata.Apu1.Rc.CH12.Mid;
            channel12.Min = backdata.Apu1.Rc.CH12.Min;

            switch (backdata.Apu1.Type.subDroneType)
            {
                // Every case writes SubType, and the SubTypeP property set by SyncApu1PurP keeps
                // whatever value it had.
                case 0x80: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x81: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x82: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x83: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x84: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x85: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x86: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x0: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x1: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x2: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x3: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x4: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x5: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x6: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x7: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x8: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                case 0x9: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
                default: droneType.SubType = backdata.Apu1.Type.subDroneType; break;
            }

            // The test state comes from the read-back, as in SyncApu1PurP, replacing any reset the
            // live handler made.
            engineTest.EngineTestState = backdata.Apu1.Type.EngineTestState;
            // As in SyncApu1PurP, the motor mixing is read only for sub type 0x09.
            if (backdata.Apu1.Type.subDroneType == 0x09)
            {
                if (planeCustonData.M1.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Pitch))
                {
                    planeCustonData.M1.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    // For sub type 0x09 the per-motor text is refreshed with NormalColor on both
                    // paths. For other sub types the 32 entries keep their text and whatever
                    // colour they had, including a ReflushColor set earlier.
                    planeCustonData.M1.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Pitch);
                    planeCustonData.M1.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M2.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Pitch))
                {
                    planeCustonData.M2.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Pitch);
                    planeCustonData.M2.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M3.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Pitch))
                {
                    planeCustonData.M3.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Pitch);
                    planeCustonData.M3.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M4.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Pitch))
                {
                    planeCustonData.M4.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Pitch);
                    planeCustonData.M4.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M5.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Pitch))
                {
                    planeCustonData.M5.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Pitch);
                    planeCustonData.M5.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M6.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Pitch))
                {
                    planeCustonData.M6.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Pitch);
                    planeCustonData.M6.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M7.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Pitch))
                {
                    planeCustonData.M7.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Pitch);
                    planeCustonData.M7.MPColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M8.MP == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Pitch))
                {
                    planeCustonData.M8.MPColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MP = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Pitch);
                    planeCustonData.M8.MPColor.Color = myParent.NormalColor;
                }

                // The MR entries for all eight motors take the Roll values.
                if (planeCustonData.M1.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Roll))
                {
                    planeCustonData.M1.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M1.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Roll);
                    planeCustonData.M1.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M2.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Roll))
                {
                    planeCustonData.M2.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Roll);
                    planeCustonData.M2.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M3.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Roll))
                {
                    planeCustonData.M3.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Roll);
                    planeCustonData.M3.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M4.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Roll))
                {
                    planeCustonData.M4.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Roll);
                    planeCustonData.M4.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M5.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Roll))
                {
                    planeCustonData.M5.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Roll);
                    planeCustonData.M5.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M6.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Roll))
                {
                    planeCustonData.M6.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Roll);
                    planeCustonData.M6.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M7.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Roll))
                {
                    planeCustonData.M7.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Roll);
                    planeCustonData.M7.MRColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M8.MR == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Roll))
                {
                    planeCustonData.M8.MRColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MR = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Roll);
                    planeCustonData.M8.MRColor.Color = myParent.NormalColor;
                }

                // The MT entries take the Thr values.
                if (planeCustonData.M1.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Thr))
                {
                    planeCustonData.M1.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M1.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Thr);
                    planeCustonData.M1.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M2.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Thr))
                {
                    planeCustonData.M2.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Thr);
                    planeCustonData.M2.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M3.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Thr))
                {
                    planeCustonData.M3.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Thr);
                    planeCustonData.M3.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M4.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Thr))
                {
                    planeCustonData.M4.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Thr);
                    planeCustonData.M4.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M5.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Thr))
                {
                    planeCustonData.M5.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Thr);
                    planeCustonData.M5.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M6.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Thr))
                {
                    planeCustonData.M6.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Thr);
                    planeCustonData.M6.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M7.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Thr))
                {
                    planeCustonData.M7.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Thr);
                    planeCustonData.M7.MTColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M8.MT == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Thr))
                {
                    planeCustonData.M8.MTColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MT = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Thr);
                    planeCustonData.M8.MTColor.Color = myParent.NormalColor;
                }

                // The MY entries take the Yaw values, the last group in the per-motor block.
                if (planeCustonData.M1.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Yaw))
                {
                    planeCustonData.M1.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M1.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m1.Yaw);
                    planeCustonData.M1.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M2.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Yaw))
                {
                    planeCustonData.M2.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M2.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m2.Yaw);
                    planeCustonData.M2.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M3.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Yaw))
                {
                    planeCustonData.M3.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M3.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m3.Yaw);
                    planeCustonData.M3.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M4.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Yaw))
                {
                    planeCustonData.M4.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M4.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m4.Yaw);
                    planeCustonData.M4.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M5.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Yaw))
                {
                    planeCustonData.M5.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M5.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m5.Yaw);
                    planeCustonData.M5.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M6.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Yaw))
                {
                    planeCustonData.M6.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M6.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m6.Yaw);
                    planeCustonData.M6.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M7.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Yaw))
                {
                    planeCustonData.M7.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M7.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m7.Yaw);
                    planeCustonData.M7.MYColor.Color = myParent.NormalColor;
                }

                if (planeCustonData.M8.MY == Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Yaw))
                {
                    planeCustonData.M8.MYColor.Color = myParent.NormalColor;
                }
                else
                {
                    planeCustonData.M8.MY = Convert.ToString(backdata.Apu1.Type.UserDefinedData.m8.Yaw);
                    planeCustonData.M8.MYColor.Color = myParent.NormalColor;
                }
            }

            // Closes the masked span for every sub type, after the last per-motor entry when that
            // block ran.
            openAllMask(false);
        }
    }
}
