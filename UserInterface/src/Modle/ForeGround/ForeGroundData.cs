/*
 * A single shared model stands between the settings pages and the flight hardware. It owns the
 * advanced, base, main and tool page models and sends their edited values out as APU1, APU2 and
 * IMU messages. Each UpdateData method copies page fields into a message and keeps a value only if
 * it lies in its range. Otherwise it substitutes the window's background data, then passes the
 * finished message to the action executor. In the other direction, one-shot timers that callers
 * restart run a page's sync method on the window's dispatcher once they expire, pulling device
 * state back into the pages.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using DroneDataLibary.Proxy.ApiAction;
using PhysicalInterface.Message.QuarofenMessage.IMUState;

//前景数据模型，该模型根据设置页面的参数，不断的绑定IMU和APU发来的状态数据为主页所使用。

namespace UserInterface.Modle.ForeGround
{
    /// <summary>
    /// Only CreateInstance can build this class, because the constructor is private. All pages
    /// therefore share one executor, one window and one set of timers.
    /// </summary>
    public class ForeGroundData
    {
        /// <summary>
        /// It is volatile so that the unlocked null test in CreateInstance sees the reference
        /// another thread published, not a stale null.
        /// </summary>
        private static volatile ForeGroundData _instance = null;
        /// <summary>
        /// This lock guards only the building of the instance, and no other member of the class
        /// takes it. The page models and timers are not protected by it.
        /// </summary>
        private static readonly object lockHelper = new object();


        /// <summary>
        /// This receives the ProxyAction built by each UpdateData method. CreateInstance sets it
        /// once from the first caller's argument and also passes it to the advanced, base and tool
        /// page factories.
        /// </summary>
        private UserInterface.Client.IExcuteAction action;
        /// <summary>
        /// The four page models come from their own CreateInstance factories. The advanced and base
        /// pages are also handed this instance.
        /// </summary>
        private AdvancePageData advancePageData;     
        private BasePageData basePageData;
        private MainPageData mainPageData;
        private ToolPageData toolPageData;
        /// <summary>
        /// The window supplies the dispatcher that every timer callback runs on. It also supplies
        /// getBackgroundData, which is the source for the syncs and for every fallback value in the
        /// UpdateData methods. The field is null until CreateInstance sets it, which happens after
        /// the constructor has built the timers.
        /// </summary>
        private UserInterface.View.MainWindow parent;

        //根据参数的组织，具有多个计数器实例
        private System.Timers.Timer BaseApu1ReflushTimer;
        /// <summary>
        /// All eight timers are one-shot and start disabled. The 3000 ms Reflush timers run the
        /// pages' PurP syncs, and the 1000 ms Frist timers run the plain syncs. None fires until
        /// its Restart method has been called.
        /// </summary>
        private System.Timers.Timer BaseImuReflushTimer;
        private System.Timers.Timer BaseApu1FristReflushTimer;
        private System.Timers.Timer BaseImuFristReflushTimer;

        /// <summary>
        /// The advanced page has the same four-timer arrangement, calling its own Apu2 and Imu sync
        /// methods.
        /// </summary>
        private System.Timers.Timer AdvanceApu2ReflushTimer;
        private System.Timers.Timer AdvanceImuReflushTimer;
        private System.Timers.Timer AdvanceApu2FristReflushTimer;
        private System.Timers.Timer AdvanceImuFristReflushTimer;

        //数据刷新显示的颜色值
        private System.Windows.Media.SolidColorBrush myLoadingColor = System.Windows.Media.Brushes.Blue;
        /// <summary>
        /// Refresh and normal both use black, so only LoadingColor, which is blue, looks different.
        /// </summary>
        private System.Windows.Media.SolidColorBrush myReflushColor = System.Windows.Media.Brushes.Black;
        private System.Windows.Media.SolidColorBrush myNormalColor = System.Windows.Media.Brushes.Black;
        /// <summary>
        /// The three brush properties are read-only, and the brushes are set in field initialisers
        /// and never reassigned in this class.
        /// </summary>
        public System.Windows.Media.SolidColorBrush LoadingColor
        {
            get { return myLoadingColor; }
        }
        public System.Windows.Media.SolidColorBrush ReflushColor
        {
            get { return myReflushColor; }
        }

        public System.Windows.Media.SolidColorBrush NormalColor
        {
            get { return myNormalColor; }
        }
        
        /// <summary>
        /// 高级页数据模型
        /// </summary>
        public AdvancePageData AdvancePage
        {
            // All four page getters return null until CreateInstance has built the page models.
            get { return advancePageData; }
        }

        /// <summary>
        /// 基础页数据模型
        /// </summary>
        public BasePageData BasePage
        {
            get { return basePageData; }
        }

        /// <summary>
        /// 主页面数据模型
        /// </summary>
        public MainPageData MainPage
        {
            get { return mainPageData; }
        }

        /// <summary>
        /// 工具页数据模型
        /// </summary>
        public ToolPageData ToolPage
        {
            get { return toolPageData; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private ForeGroundData()
        {
            //定时器程序
            BaseApu1timerInit();
            // Each init method only builds and wires a timer with Enabled false. No callback can
            // therefore run here, before CreateInstance has set parent and the page models that
            // the callbacks use.
            BaseImutimerInit();
            AdvanceApu2timerInit();
            AdvanceImutimerInit();

            // The Frist timers use 1000 ms and call the plain Sync methods rather than the PurP
            // ones.
            BaseApu1FristtimerInit();
            BaseImuFristtimerInit();
            AdvanceApu2FristtimerInit();
            AdvanceImuFristtimerInit();
        }



        /// <summary>
        /// 实现单例模式
        /// </summary>
        public static ForeGroundData CreateInstance(UserInterface.Client.IExcuteAction action ,UserInterface.View.MainWindow parent)
        {
            // This is double-checked locking. The outer test skips the lock once the instance
            // exists, and the inner test stops two first callers from both building it. Only the
            // first call's action and parent are kept; later calls ignore their arguments and
            // return the existing instance. The instance is published only once it is fully
            // built, so the unlocked test never hands out one without its pages.
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        ForeGroundData instance = new ForeGroundData();
                        instance.action = action;
                        instance.parent = parent;

                        //界面实例级联上背景数据
                        instance.advancePageData = AdvancePageData.CreateInstance(action, instance);
                        // The base page, like the advanced one, is handed the local instance
                        // directly, because _instance is still null while the pages are being
                        // built.
                        instance.basePageData = BasePageData.CreateInstance(action,instance);
                        // The main page factory takes no arguments, and the tool page gets only
                        // the executor.
                        instance.mainPageData = MainPageData.CreateInstance();
                        instance.toolPageData = ToolPageData.CreateInstance(action);
                        _instance = instance;
                    }
                }
            }
            return _instance;
        }

        /*控制定时器状态*/
        private void BaseApu1timerInit()
        {
            // This is a 3000 ms countdown. With AutoReset false it fires once per Start, so each
            // further sync needs another restart.
            BaseApu1ReflushTimer = new System.Timers.Timer(3000);
            BaseApu1ReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(BaseApu1ReflushTimerCycle);
            BaseApu1ReflushTimer.AutoReset = false;
            BaseApu1ReflushTimer.Enabled = false;
        }
        /// <summary>
        /// This handler runs on a thread-pool thread when the timer expires. It queues a further
        /// work item, which blocks in Dispatcher.Invoke until the window's thread has run
        /// SyncApu1PurP. The 100 ms sleep is inside the invoked action, so it also runs on the
        /// window's thread before Invoke returns.
        /// </summary>
        private void BaseApu1ReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            // The try covers only the queueing of the work item. The sync itself runs later on
            // another thread, so anything it throws is not caught here.
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        // Invoke is synchronous, so the page model is changed only on the window's
                        // dispatcher thread, and the work item finishes only after the update.
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            // getBackgroundData is read when the callback fires, not when the
                            // timer was restarted. The sync therefore uses the latest device
                            // state.
                            BasePage.SyncApu1PurP(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));

                    });
            }
            catch
            {
            }

        }
        /// <summary>
        /// Calling Stop and then Start restarts the full 3000 ms countdown, so repeated calls push
        /// the sync back. For example, calls at 0 s and 2 s give a single sync at about 5 s, not
        /// two syncs.
        /// </summary>
        public void BaseApu1ReflushTimerRestart()
        {
            BaseApu1ReflushTimer.Stop();
            BaseApu1ReflushTimer.Start();
        }

        private void BaseImutimerInit()
        {
            // This follows the same one-shot 3000 ms pattern as the APU1 timer, but feeds
            // SyncImuPurP.
            BaseImuReflushTimer = new System.Timers.Timer(3000);
            BaseImuReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(BaseImuReflushTimerCycle);
            BaseImuReflushTimer.AutoReset = false;
            BaseImuReflushTimer.Enabled = false;
        }
        /// <summary>
        /// This takes the same route as the APU1 handler: a pool thread, then a blocking Invoke
        /// onto the window's thread for SyncImuPurP and the 100 ms sleep.
        /// </summary>
        private void BaseImuReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            BasePage.SyncImuPurP(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));
                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each call pushes the base page's IMU PurP sync back to 3000 ms after that call.
        /// </summary>
        public void BaseImuReflushTimerRestart()
        {
            BaseImuReflushTimer.Stop();
            BaseImuReflushTimer.Start();
        }

        private void BaseApu1FristtimerInit()
        {
            // At 1000 ms, the plain SyncApu1 follows a restart sooner than the PurP sync does.
            // Restarting both APU1 timers together gives two syncs about 2 s apart.
            BaseApu1FristReflushTimer = new System.Timers.Timer(1000);
            BaseApu1FristReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(BaseApu1FristReflushTimerCycle);
            BaseApu1FristReflushTimer.AutoReset = false;
            BaseApu1FristReflushTimer.Enabled = false;
        }
        /// <summary>
        /// This handler differs from the 3000 ms APU1 handler only in calling SyncApu1 instead of
        /// SyncApu1PurP.
        /// </summary>
        private void BaseApu1FristReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            BasePage.SyncApu1(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));
                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// This restarts only the 1000 ms countdown. The 3000 ms APU1 timer keeps its own schedule.
        /// </summary>
        public void BaseApu1FristReflushTimerRestart()
        {
            BaseApu1FristReflushTimer.Stop();
            BaseApu1FristReflushTimer.Start();
        }

        private void BaseImuFristtimerInit()
        {
            // This is the 1000 ms one-shot timer for the base page's plain SyncImu.
            BaseImuFristReflushTimer = new System.Timers.Timer(1000);
            BaseImuFristReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(BaseImuFristReflushTimerCycle);
            BaseImuFristReflushTimer.AutoReset = false;
            BaseImuFristReflushTimer.Enabled = false;
        }
        /// <summary>
        /// It uses the same dispatch as the other handlers, calling SyncImu on the base page.
        /// </summary>
        private void BaseImuFristReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            BasePage.SyncImu(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));
                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each call pushes the base page's SyncImu back to 1000 ms after that call.
        /// </summary>
        public void BaseImuFristReflushTimerRestart()
        {
            BaseImuFristReflushTimer.Stop();
            BaseImuFristReflushTimer.Start();
        }

        private void AdvanceApu2timerInit()
        {
            // This is the advanced-page counterpart of the 3000 ms APU1 timer, and it feeds
            // SyncApu2PurP.
            AdvanceApu2ReflushTimer = new System.Timers.Timer(3000);
            AdvanceApu2ReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(AdvanceApu2ReflushTimerCycle);
            AdvanceApu2ReflushTimer.AutoReset = false;
            AdvanceApu2ReflushTimer.Enabled = false;
        }
        /// <summary>
        /// It uses the same route onto the window's thread, this time calling SyncApu2PurP on the
        /// advanced page.
        /// </summary>
        private void AdvanceApu2ReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            AdvancePage.SyncApu2PurP(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));

                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Restarting before the 3000 ms runs out replaces the pending sync rather than adding a
        /// second one.
        /// </summary>
        public void AdvanceApu2ReflushTimerRestart()
        {
            AdvanceApu2ReflushTimer.Stop();
            AdvanceApu2ReflushTimer.Start();
        }

        private void AdvanceImutimerInit()
        {
            // This is the 3000 ms one-shot timer for the advanced page's IMU PurP sync. It runs
            // independently of the base page's IMU timer, although both pass on the same
            // getBackgroundData call.
            AdvanceImuReflushTimer = new System.Timers.Timer(3000);
            AdvanceImuReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(AdvanceImuReflushTimerCycle);
            AdvanceImuReflushTimer.AutoReset = false;
            AdvanceImuReflushTimer.Enabled = false;
        }
        /// <summary>
        /// This handler runs the advanced page's SyncImuPurP through the same pool-thread and
        /// dispatcher route.
        /// </summary>
        private void AdvanceImuReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            // The advanced page has its own SyncImuPurP. The base page's copy is
                            // run by a separate timer.
                            AdvancePage.SyncImuPurP(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));

                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each call pushes the advanced page's IMU PurP sync back to 3000 ms after that call.
        /// </summary>
        public void AdvanceImuReflushTimerRestart()
        {
            AdvanceImuReflushTimer.Stop();
            AdvanceImuReflushTimer.Start();
        }

        private void AdvanceApu2FristtimerInit()
        {
            // This is the 1000 ms one-shot timer for the advanced page's plain SyncApu2.
            AdvanceApu2FristReflushTimer = new System.Timers.Timer(1000);
            AdvanceApu2FristReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(AdvanceApu2FristReflushTimerCycle);
            AdvanceApu2FristReflushTimer.AutoReset = false;
            AdvanceApu2FristReflushTimer.Enabled = false;
        }
        /// <summary>
        /// This handler differs from the 3000 ms APU2 handler only in calling SyncApu2.
        /// </summary>
        private void AdvanceApu2FristReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            AdvancePage.SyncApu2(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));

                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// This restarts the 1000 ms countdown and leaves the 3000 ms APU2 timer untouched.
        /// </summary>
        public void AdvanceApu2FristReflushTimerRestart()
        {
            AdvanceApu2FristReflushTimer.Stop();
            AdvanceApu2FristReflushTimer.Start();
        }

        private void AdvanceImuFristtimerInit()
        {
            // This is the 1000 ms one-shot timer for the advanced page's plain SyncImu.
            AdvanceImuFristReflushTimer = new System.Timers.Timer(1000);
            AdvanceImuFristReflushTimer.Elapsed += new System.Timers.ElapsedEventHandler(AdvanceImuFristReflushTimerCycle);
            AdvanceImuFristReflushTimer.AutoReset = false;
            AdvanceImuFristReflushTimer.Enabled = false;
        }
        /// <summary>
        /// This handler runs the advanced page's SyncImu on the window's thread, followed by the
        /// same 100 ms sleep.
        /// </summary>
        private void AdvanceImuFristReflushTimerCycle(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(
                    delegate(object state)
                    {
                        parent.Dispatcher.Invoke(new Action(() =>
                        {
                            AdvancePage.SyncImu(parent.getBackgroundData());
                            Thread.Sleep(100);
                        }));
                    });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each call pushes the advanced page's SyncImu back to 1000 ms after that call.
        /// </summary>
        public void AdvanceImuFristReflushTimerRestart()
        {
            AdvanceImuFristReflushTimer.Stop();
            AdvanceImuFristReflushTimer.Start();
        }               

        /// <summary>
        /// 基础页发送数据更新函数
        /// </summary>
        public void UpdateDataAPU1()
        {
            //声明发送数据模型
            GCSToAPU1 apu1 = new GCSToAPU1();

            // This method builds one full APU1 message from the base page on each call, so the
            // message carries every field and not only the changed ones. The header is fixed:
            // version 1, 0, 1, with Enable and type both 0.
            apu1.Version[0] = 1;
            apu1.Version[1] = 0;
            apu1.Version[2] = 1;
            apu1.Enable = 0;
            apu1.type = 0;
            // The GUID is copied outside the try, so a failure while reading it escapes to the
            // caller, unlike every conversion below.
            apu1.GUID = basePageData.Apu1GUID;

            // Everything from here to the send is inside one try. If any conversion throws, the
            // catch swallows it and no message goes out, so one unreadable field cancels the whole
            // update.
            try
            {
                // Every gain follows the same rule. The page value, converted to Int16, is sent if
                // it lies in its range, which here is 20 to 500. Otherwise the last value in the
                // background APU1 data is sent instead, so a page value of 600 sends the device's
                // current pitch gain unchanged. The fallback covers only numbers outside the
                // range; text that Convert cannot read throws instead.
                if(Convert.ToInt16(basePageData.BaseGain.Pitch) >= 20 && Convert.ToInt16(basePageData.BaseGain.Pitch) <= 500)
                    apu1.m_base_gain_pitch = Convert.ToInt16(basePageData.BaseGain.Pitch);
                else
                    apu1.m_base_gain_pitch =parent.getBackgroundData().Apu1.Gain.foundationGainData.Base.Pitch;

                if (Convert.ToInt16(basePageData.BaseGain.Roll) >= 20 && Convert.ToInt16(basePageData.BaseGain.Roll) <= 500)
                    apu1.m_base_gain_roll = Convert.ToInt16(basePageData.BaseGain.Roll);
                else
                    apu1.m_base_gain_roll =parent.getBackgroundData().Apu1.Gain.foundationGainData.Base.Roll;

                if (Convert.ToInt16(basePageData.BaseGain.Yaw) >= 20 && Convert.ToInt16(basePageData.BaseGain.Yaw) <= 500)
                    apu1.m_base_gain_yaw = Convert.ToInt16(basePageData.BaseGain.Yaw);
                else
                    apu1.m_base_gain_yaw =parent.getBackgroundData().Apu1.Gain.foundationGainData.Base.Yaw;

                if (Convert.ToInt16(basePageData.BaseGain.Vert) >= 20 && Convert.ToInt16(basePageData.BaseGain.Vert) <= 500)
                    apu1.m_base_gain_vert = Convert.ToInt16(basePageData.BaseGain.Vert);
                else
                    apu1.m_base_gain_vert =parent.getBackgroundData().Apu1.Gain.foundationGainData.Base.Vert;

                // Attitude gains use the same 20 to 500 range as the base gains, with fallbacks
                // from the Att group of the foundation gain data.
                if (Convert.ToInt16(basePageData.AttGain.Pitch) >= 20 && Convert.ToInt16(basePageData.AttGain.Pitch) <= 500)
                    apu1.m_att_gain_pitch = Convert.ToInt16(basePageData.AttGain.Pitch);
                else
                    apu1.m_att_gain_pitch =parent.getBackgroundData().Apu1.Gain.foundationGainData.Att.Pitch;

                if (Convert.ToInt16(basePageData.AttGain.Roll) >= 20 && Convert.ToInt16(basePageData.AttGain.Roll) <= 500)
                    apu1.m_att_gain_roll = Convert.ToInt16(basePageData.AttGain.Roll);
                else
                    apu1.m_att_gain_roll =parent.getBackgroundData().Apu1.Gain.foundationGainData.Att.Roll;

                if (Convert.ToInt16(basePageData.AttGain.Yaw) >= 20 && Convert.ToInt16(basePageData.AttGain.Yaw) <= 500)
                    apu1.m_att_gain_yaw = Convert.ToInt16(basePageData.AttGain.Yaw);
                else
                    apu1.m_att_gain_yaw =parent.getBackgroundData().Apu1.Gain.foundationGainData.Att.Yaw;


                // Stab gains allow the widest range, 10 to 2000. That range fits inside Int16, but
                // a page value above 32767 makes Convert throw and ends the update in the catch.
                if (Convert.ToInt16(basePageData.StabGain.Pitch) >= 10 && Convert.ToInt16(basePageData.StabGain.Pitch) <= 2000)
                    apu1.m_stab_gain_pitch = Convert.ToInt16(basePageData.StabGain.Pitch);
                else
                    apu1.m_stab_gain_pitch =parent.getBackgroundData().Apu1.Gain.foundationGainData.Stab.Pitch;

                if (Convert.ToInt16(basePageData.StabGain.Roll) >= 10 && Convert.ToInt16(basePageData.StabGain.Roll) <= 2000)
                    apu1.m_stab_gain_roll = Convert.ToInt16(basePageData.StabGain.Roll);
                else
                    apu1.m_stab_gain_roll =parent.getBackgroundData().Apu1.Gain.foundationGainData.Stab.Roll;

                if (Convert.ToInt16(basePageData.StabGain.Yaw) >= 10 && Convert.ToInt16(basePageData.StabGain.Yaw) <= 2000)
                    apu1.m_stab_gain_yaw = Convert.ToInt16(basePageData.StabGain.Yaw);
                else
                    apu1.m_stab_gain_yaw =parent.getBackgroundData().Apu1.Gain.foundationGainData.Stab.Yaw;

                if (Convert.ToInt16(basePageData.StabGain.Vert) >= 10 && Convert.ToInt16(basePageData.StabGain.Vert) <= 2000)
                    apu1.m_stab_gain_vert = Convert.ToInt16(basePageData.StabGain.Vert);
                else
                    apu1.m_stab_gain_vert =parent.getBackgroundData().Apu1.Gain.foundationGainData.Stab.Vert;


                // Stick gains allow 0 to 100, so zero is a valid setting here. They fall back on
                // the advanced gain data rather than the foundation data. Only pitch and roll are
                // sent for this group.
                if (Convert.ToInt16(basePageData.StickGain.Pitch) >= 0 && Convert.ToInt16(basePageData.StickGain.Pitch) <= 100)
                    apu1.m_stick_gain_pitch = Convert.ToInt16(basePageData.StickGain.Pitch);
                else
                    apu1.m_stick_gain_pitch =parent.getBackgroundData().Apu1.Gain.advancesGainData.Stick.Pitch;

                if (Convert.ToInt16(basePageData.StickGain.Roll) >= 0 && Convert.ToInt16(basePageData.StickGain.Roll) <= 100)
                    apu1.m_stick_gain_roll = Convert.ToInt16(basePageData.StickGain.Roll);
                else
                    apu1.m_stick_gain_roll =parent.getBackgroundData().Apu1.Gain.advancesGainData.Stick.Roll;


                // The page's RotateGain fills the message's speed-gain fields, with a range of 10
                // to 200 and fallbacks from the Rotate group.
                if (Convert.ToInt16(basePageData.RotateGain.Pitch) >= 10 && Convert.ToInt16(basePageData.RotateGain.Pitch) <= 200)
                    apu1.m_speed_gain_pitch = Convert.ToInt16(basePageData.RotateGain.Pitch);
                else
                    apu1.m_speed_gain_pitch =parent.getBackgroundData().Apu1.Gain.advancesGainData.Rotate.Pitch;

                if (Convert.ToInt16(basePageData.RotateGain.Roll) >= 10 && Convert.ToInt16(basePageData.RotateGain.Roll) <= 200)
                    apu1.m_speed_gain_roll = Convert.ToInt16(basePageData.RotateGain.Roll);
                else
                    apu1.m_speed_gain_roll =parent.getBackgroundData().Apu1.Gain.advancesGainData.Rotate.Roll;

                if (Convert.ToInt16(basePageData.RotateGain.Yaw) >= 10 && Convert.ToInt16(basePageData.RotateGain.Yaw) <= 200)
                    apu1.m_speed_gain_yaw = Convert.ToInt16(basePageData.RotateGain.Yaw);
                else
                    apu1.m_speed_gain_yaw =parent.getBackgroundData().Apu1.Gain.advancesGainData.Rotate.Yaw;


                // Velocity gains accept 20 to 400. The page's Pitch goes to the lateral field and
                // Roll to the longitudinal field, and the fallbacks follow the same Pitch and Roll
                // pairing.
                if (Convert.ToInt16(basePageData.VelGain.Pitch) >= 20 && Convert.ToInt16(basePageData.VelGain.Pitch) <= 400)
                    apu1.m_vel_gain_lat = Convert.ToInt16(basePageData.VelGain.Pitch);
                else
                    apu1.m_vel_gain_lat =parent.getBackgroundData().Apu1.Gain.advancesGainData.Vel.Pitch;

                if (Convert.ToInt16(basePageData.VelGain.Roll) >= 20 && Convert.ToInt16(basePageData.VelGain.Roll) <= 400)
                    apu1.m_vel_gain_lon = Convert.ToInt16(basePageData.VelGain.Roll);
                else
                    apu1.m_vel_gain_lon =parent.getBackgroundData().Apu1.Gain.advancesGainData.Vel.Roll;

                if (Convert.ToInt16(basePageData.VelGain.Vert) >= 20 && Convert.ToInt16(basePageData.VelGain.Vert) <= 400)
                    apu1.m_vel_gain_vert = Convert.ToInt16(basePageData.VelGain.Vert);
                else
                    apu1.m_vel_gain_vert =parent.getBackgroundData().Apu1.Gain.advancesGainData.Vel.Vert;

               

                // For the low-pass values, pitch, roll and yaw accept 5 to 100.
                if (Convert.ToInt16(basePageData.LpGain.Pitch) >= 5 && Convert.ToInt16(basePageData.LpGain.Pitch) <= 100)
                    apu1.m_lp_pitch = Convert.ToInt16(basePageData.LpGain.Pitch);
                else
                    apu1.m_lp_pitch =parent.getBackgroundData().Apu1.Gain.advancesGainData.Lp.Pitch;

                if (Convert.ToInt16(basePageData.LpGain.Roll) >= 5 && Convert.ToInt16(basePageData.LpGain.Roll) <= 100)
                    apu1.m_lp_roll = Convert.ToInt16(basePageData.LpGain.Roll);
                else
                    apu1.m_lp_roll =parent.getBackgroundData().Apu1.Gain.advancesGainData.Lp.Roll;

                if (Convert.ToInt16(basePageData.LpGain.Yaw) >= 5 && Convert.ToInt16(basePageData.LpGain.Yaw) <= 100)
                    apu1.m_lp_yaw = Convert.ToInt16(basePageData.LpGain.Yaw);
                else
                    apu1.m_lp_yaw =parent.getBackgroundData().Apu1.Gain.advancesGainData.Lp.Yaw;

                // Only the vertical low-pass value uses a wider range, 10 to 300.
                if (Convert.ToInt16(basePageData.LpGain.Vert) >= 10 && Convert.ToInt16(basePageData.LpGain.Vert) <= 300)
                    apu1.m_lp_vert = Convert.ToInt16(basePageData.LpGain.Vert);
                else
                    apu1.m_lp_vert =parent.getBackgroundData().Apu1.Gain.advancesGainData.Lp.Vert;

                


                // The page's MaxLatVert, accepted from 2 to 15, is written to m_vel_lon_max, with
                // the background's MaxLonVert as the fallback. The next check pairs them the other
                // way round: the page's MaxLonVert, accepted from 2 to 6, goes into m_vel_lat_max
                // with MaxLatVert as the fallback.
                if (Convert.ToInt16(basePageData.SpeedLimit.MaxLatVert) >= 2 && Convert.ToInt16(basePageData.SpeedLimit.MaxLatVert) <= 15)
                    apu1.m_vel_lon_max = Convert.ToInt16(basePageData.SpeedLimit.MaxLatVert);
                else
                    apu1.m_vel_lon_max =parent.getBackgroundData().Apu1.Gain.speedLimit.MaxLonVert;


                if (Convert.ToInt16(basePageData.SpeedLimit.MaxLonVert) >= 2 && Convert.ToInt16(basePageData.SpeedLimit.MaxLonVert) <= 6)
                    apu1.m_vel_lat_max = Convert.ToInt16(basePageData.SpeedLimit.MaxLonVert);
                else
                    apu1.m_vel_lat_max =parent.getBackgroundData().Apu1.Gain.speedLimit.MaxLatVert;

                // The test runs on the Int16 result, so a value passes only if it converts to 1 or
                // 2. Any value that passes is sent as a whole number.
                if (Convert.ToInt16(basePageData.SpeedLimit.MaxVerVert) >= 0.5 && Convert.ToInt16(basePageData.SpeedLimit.MaxVerVert) <= 2)
                    apu1.m_vel_vert_max = Convert.ToInt16(basePageData.SpeedLimit.MaxVerVert);
                else
                    apu1.m_vel_vert_max =parent.getBackgroundData().Apu1.Gain.speedLimit.MaxVerVert;


                // The pitch and roll attitude limits both accept 5 to 20.
                if (Convert.ToInt16(basePageData.AttrLimit.PitchLimit) >= 5 && Convert.ToInt16(basePageData.AttrLimit.PitchLimit) <= 20)
                    apu1.m_pitch_max = Convert.ToInt16(basePageData.AttrLimit.PitchLimit);
                else
                    apu1.m_pitch_max =parent.getBackgroundData().Apu1.Gain.attrLimit.PitchLimit;

                if (Convert.ToInt16(basePageData.AttrLimit.RollLimit) >= 5 && Convert.ToInt16(basePageData.AttrLimit.RollLimit) <= 20)
                    apu1.m_roll_max = Convert.ToInt16(basePageData.AttrLimit.RollLimit);
                else
                    apu1.m_roll_max =parent.getBackgroundData().Apu1.Gain.attrLimit.RollLimit;



                // Channels 1 to 4 take their maximum, minimum, middle and current values from the
                // page with no range check.
                apu1.CH1_MAX = basePageData.CH1.Max;
                apu1.CH1_MIN = basePageData.CH1.Min;
                apu1.CH1_Mid = basePageData.CH1.Mid;
                apu1.CH1_Cur = basePageData.CH1.Current;



                apu1.CH2_MAX = basePageData.CH2.Max;
                apu1.CH2_MIN = basePageData.CH2.Min;
                apu1.CH2_Mid = basePageData.CH2.Mid;
                apu1.CH2_Cur = basePageData.CH2.Current;



                apu1.CH3_MAX = basePageData.CH3.Max;
                apu1.CH3_MIN = basePageData.CH3.Min;
                apu1.CH3_Mid = basePageData.CH3.Mid;
                apu1.CH3_Cur = basePageData.CH3.Current;


                apu1.CH4_MAX = basePageData.CH4.Max;
                apu1.CH4_MIN = basePageData.CH4.Min;
                apu1.CH4_Mid = basePageData.CH4.Mid;
                apu1.CH4_Cur = basePageData.CH4.Current;

                // Channels 5 to 12 always send the fixed span 3300 to 5820, with a middle of 4560,
                // which is (3300 + 5820) / 2. Only their current value comes from the page.
                apu1.CH5_MAX = Convert.ToInt16(5820);
                apu1.CH5_MIN = Convert.ToInt16(3300);
                apu1.CH5_Mid = Convert.ToInt16(4560);
                apu1.CH5_Cur = basePageData.CH5.Current;

                apu1.CH6_MAX = Convert.ToInt16(5820);
                apu1.CH6_MIN = Convert.ToInt16(3300);
                apu1.CH6_Mid = Convert.ToInt16(4560);
                apu1.CH6_Cur = basePageData.CH6.Current;

                apu1.CH7_MAX = Convert.ToInt16(5820);
                apu1.CH7_MIN = Convert.ToInt16(3300);
                apu1.CH7_Mid = Convert.ToInt16(4560);
                apu1.CH7_Cur = basePageData.CH7.Current;

                apu1.CH8_MAX = Convert.ToInt16(5820);
                apu1.CH8_MIN = Convert.ToInt16(3300);
                apu1.CH8_Mid = Convert.ToInt16(4560);
                apu1.CH8_Cur = basePageData.CH8.Current;

                apu1.CH9_MAX = Convert.ToInt16(5820);
                apu1.CH9_MIN = Convert.ToInt16(3300);
                apu1.CH9_Mid = Convert.ToInt16(4560);
                apu1.CH9_Cur = basePageData.CH9.Current;


                apu1.CH10_MAX = Convert.ToInt16(5820);
                apu1.CH10_MIN = Convert.ToInt16(3300);
                apu1.CH10_Mid = Convert.ToInt16(4560);
                apu1.CH10_Cur = basePageData.CH10.Current;

                apu1.CH11_MAX = Convert.ToInt16(5820);
                apu1.CH11_MIN = Convert.ToInt16(3300);
                apu1.CH11_Mid = Convert.ToInt16(4560);
                apu1.CH11_Cur = basePageData.CH11.Current;

                apu1.CH12_MAX = Convert.ToInt16(5820);
                apu1.CH12_MIN = Convert.ToInt16(3300);
                apu1.CH12_Mid = Convert.ToInt16(4560);
                apu1.CH12_Cur = basePageData.CH12.Current;

                // The copter subtype is copied without any check or fallback.
                apu1.m_Copter_Type = basePageData.DroneType.SubType;


                // Each motor's four inputs, MP, MR, MT and MY, must lie between -100 and 100 after
                // conversion to Int16. A passing value is converted again with ToSByte, which
                // holds -128 to 127, so the checked range always fits. A failing value takes the
                // matching m1 to m8 entry from the background user-defined data.
                if (Convert.ToInt16(basePageData.PlaneCustonData.M1.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M1.MP) <= 100)
                    apu1.m_M1_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M1.MP);
                else
                    apu1.m_M1_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m1.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M1.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M1.MR) <= 100)
                    apu1.m_M1_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M1.MR);
                else
                    apu1.m_M1_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m1.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M1.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M1.MT) <= 100)
                    apu1.m_M1_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M1.MT);
                else
                    apu1.m_M1_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m1.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M1.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M1.MY) <= 100)
                    apu1.m_M1_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M1.MY);
                else
                    apu1.m_M1_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m1.Yaw;


                // M2 and every motor block after it repeat the M1 rule, each with its own numbered
                // fallback group.
                if (Convert.ToInt16(basePageData.PlaneCustonData.M2.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M2.MP) <= 100)
                    apu1.m_M2_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M2.MP);
                else
                    apu1.m_M2_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m2.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M2.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M2.MR) <= 100)
                    apu1.m_M2_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M2.MR);
                else
                    apu1.m_M2_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m2.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M2.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M2.MT) <= 100)
                    apu1.m_M2_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M2.MT);
                else
                    apu1.m_M2_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m2.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M2.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M2.MY) <= 100)
                    apu1.m_M2_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M2.MY);
                else
                    apu1.m_M2_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m2.Yaw;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M3.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M3.MP) <= 100)
                    apu1.m_M3_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M3.MP);
                else
                    apu1.m_M3_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m3.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M3.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M3.MR) <= 100)
                    apu1.m_M3_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M3.MR);
                else
                    apu1.m_M3_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m3.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M3.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M3.MT) <= 100)
                    apu1.m_M3_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M3.MT);
                else
                    apu1.m_M3_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m3.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M3.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M3.MY) <= 100)
                    apu1.m_M3_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M3.MY);
                else
                    apu1.m_M3_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m3.Yaw;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M4.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M4.MP) <= 100)
                    apu1.m_M4_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M4.MP);
                else
                    apu1.m_M4_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m4.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M4.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M4.MR) <= 100)
                    apu1.m_M4_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M4.MR);
                else
                    apu1.m_M4_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m4.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M4.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M4.MT) <= 100)
                    apu1.m_M4_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M4.MT);
                else
                    apu1.m_M4_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m4.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M4.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M4.MY) <= 100)
                    apu1.m_M4_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M4.MY);
                else
                    apu1.m_M4_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m4.Yaw;



                if (Convert.ToInt16(basePageData.PlaneCustonData.M5.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M5.MP) <= 100)
                    apu1.m_M5_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M5.MP);
                else
                    apu1.m_M5_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m5.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M5.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M5.MR) <= 100)
                    apu1.m_M5_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M5.MR);
                else
                    apu1.m_M5_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m5.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M5.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M5.MT) <= 100)
                    apu1.m_M5_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M5.MT);
                else
                    apu1.m_M5_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m5.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M5.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M5.MY) <= 100)
                    apu1.m_M5_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M5.MY);
                else
                    apu1.m_M5_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m5.Yaw;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M6.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M6.MP) <= 100)
                    apu1.m_M6_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M6.MP);
                else
                    apu1.m_M6_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m6.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M6.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M6.MR) <= 100)
                    apu1.m_M6_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M6.MR);
                else
                    apu1.m_M6_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m6.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M6.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M6.MT) <= 100)
                    apu1.m_M6_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M6.MT);
                else
                    apu1.m_M6_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m6.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M6.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M6.MY) <= 100)
                    apu1.m_M6_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M6.MY);
                else
                    apu1.m_M6_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m6.Yaw;



                if (Convert.ToInt16(basePageData.PlaneCustonData.M7.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M7.MP) <= 100)
                    apu1.m_M7_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M7.MP);
                else
                    apu1.m_M7_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m7.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M7.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M7.MR) <= 100)
                    apu1.m_M7_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M7.MR);
                else
                    apu1.m_M7_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m7.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M7.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M7.MT) <= 100)
                    apu1.m_M7_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M7.MT);
                else
                    apu1.m_M7_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m7.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M7.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M7.MY) <= 100)
                    apu1.m_M7_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M7.MY);
                else
                    apu1.m_M7_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m7.Yaw;



                if (Convert.ToInt16(basePageData.PlaneCustonData.M8.MP) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M8.MP) <= 100)
                    apu1.m_M8_Pitch = Convert.ToSByte(basePageData.PlaneCustonData.M8.MP);
                else
                    apu1.m_M8_Pitch =parent.getBackgroundData().Apu1.Type.UserDefinedData.m8.Pitch;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M8.MR) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M8.MR) <= 100)
                    apu1.m_M8_Roll = Convert.ToSByte(basePageData.PlaneCustonData.M8.MR);
                else
                    apu1.m_M8_Roll =parent.getBackgroundData().Apu1.Type.UserDefinedData.m8.Roll;


                if (Convert.ToInt16(basePageData.PlaneCustonData.M8.MT) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M8.MT) <= 100)
                    apu1.m_M8_Thr = Convert.ToSByte(basePageData.PlaneCustonData.M8.MT);
                else
                    apu1.m_M8_Thr =parent.getBackgroundData().Apu1.Type.UserDefinedData.m8.Thr;

                if (Convert.ToInt16(basePageData.PlaneCustonData.M8.MY) >= -100 && Convert.ToInt16(basePageData.PlaneCustonData.M8.MY) <= 100)
                    apu1.m_M8_Yaw = Convert.ToSByte(basePageData.PlaneCustonData.M8.MY);
                else
                    apu1.m_M8_Yaw =parent.getBackgroundData().Apu1.Type.UserDefinedData.m8.Yaw;


                // The engine-test state is copied unchecked, so it is resent whichever field
                // prompted the update.
                apu1.m_EngineTestState = basePageData.EngineTest.EngineTestState;

                // The message is the single item of the parameter list, and the action carries the
                // ACTION_APU_UP1 type.
                List<object> paramdatas = new List<object>();
                paramdatas.Add(apu1);
                ProxyAction proxyAction = new ProxyAction(ProxyActionType.Type.ACTION_APU_UP1, paramdatas);
                // An exception thrown by the executor also lands in the empty catch below, so the
                // caller learns nothing of it.
                action.excuteAction(proxyAction);
            }
            catch
            {
            }

        }


        /// <summary>
        /// 高级页发送数据更新函数
        /// </summary>
        public void UpdateDataAPU2()
        {
            // This method builds the APU2 message from the advanced page, using the same header,
            // the same range-or-fallback rule and the same single catch as UpdateDataAPU1. The
            // splash values, however, are read as doubles and sent as floats.
            GCSToAPU2 apu2 = new GCSToAPU2();

            apu2.Version[0] = 1;
            apu2.Version[1] = 0;
            apu2.Version[2] = 1;
            apu2.Enable = 0;
            apu2.type = 0;
            // The GUID comes from the advanced page's Apu2GUID and, as in APU1, is read before the
            // try.
            apu2.GUID = advancePageData.Apu2GUID;

            try
            {
                if(Convert.ToDouble(advancePageData.Splash.SplashSpeed) >= 0.0 && Convert.ToDouble(advancePageData.Splash.SplashSpeed) <= 10.0)
                    apu2.m_splash_speed = (float)Convert.ToDouble(advancePageData.Splash.SplashSpeed);
                else
                    apu2.m_splash_speed =parent.getBackgroundData().Apu2.Splash.SplashSpeed;

                if (Convert.ToDouble(advancePageData.Splash.LandWidth) >= 0.0 && Convert.ToDouble(advancePageData.Splash.LandWidth) <= 100)
                    apu2.m_land_width = (float)Convert.ToDouble(advancePageData.Splash.LandWidth);
                else
                    apu2.m_land_width =parent.getBackgroundData().Apu2.Splash.LandWidth;

                // The row and column maximum speeds are checked against each other. Row must lie
                // from 1 up to the column value, and column from the row value up to 15. With row
                // 3 and column 8 both are sent, but with row 9 and column 8 both fail and both
                // fall back on the background values.
                if (Convert.ToDouble(advancePageData.Splash.VelMaxRow) >= 1.0 && Convert.ToDouble(advancePageData.Splash.VelMaxRow) <= Convert.ToDouble(advancePageData.Splash.VelMaxColum))
                    apu2.m_vel_max_row = (float)Convert.ToDouble(advancePageData.Splash.VelMaxRow);
                else
                    apu2.m_vel_max_row =parent.getBackgroundData().Apu2.Splash.VelMaxRow;

                if (Convert.ToDouble(advancePageData.Splash.VelMaxColum) >= Convert.ToDouble(advancePageData.Splash.VelMaxRow) && Convert.ToDouble(advancePageData.Splash.VelMaxColum) <= 15)
                    apu2.m_vel_max_colum = (float)Convert.ToDouble(advancePageData.Splash.VelMaxColum);
                else
                    apu2.m_vel_max_colum =parent.getBackgroundData().Apu2.Splash.VelMaxColum;

              
                // The flow-meter switch, pump state and flow-meter type are copied without checks.
                apu2.m_flowmeter = advancePageData.Splash.FlowSwitch;
                apu2.m_pumpEleState = advancePageData.Splash.PumpEleState;
                apu2.m_flowmeterType = advancePageData.Splash.FlowmeterType;


                // The state is inverted before it is sent: a true ProtectHeightState sends 0 and a
                // false one sends 1. The protect-time state below is inverted in the same way.
                apu2.Protect_height_state = Convert.ToByte(!advancePageData.Protect.ProtectHeightState);
                // Protect height accepts 10 to 200, and protect time below accepts 5 to 180.
                if (Convert.ToInt16(advancePageData.Protect.ProtectHeight) >= 10 && Convert.ToInt16(advancePageData.Protect.ProtectHeight) <= 200)
                    apu2.Protect_height = Convert.ToInt16(advancePageData.Protect.ProtectHeight);
                else
                    apu2.Protect_height =parent.getBackgroundData().Apu2.Protect.ProtectHeight;

                apu2.Protect_time_state = Convert.ToByte(!advancePageData.Protect.ProtectTimeState);
                if (Convert.ToInt16(advancePageData.Protect.ProtectTime) >= 5 && Convert.ToInt16(advancePageData.Protect.ProtectTime) <= 180)
                    apu2.Protect_time = Convert.ToInt16(advancePageData.Protect.ProtectTime);
                else
                    apu2.Protect_time =parent.getBackgroundData().Apu2.Protect.ProtectTime;


                // The limit-height state is copied as is, unlike the inverted protect states. The
                // height itself accepts 10 to 120.
                apu2.Limit_height_state = advancePageData.Limit.LimitUpState;
                if (Convert.ToInt16(advancePageData.Limit.LimitHeight) >= 10 && Convert.ToInt16(advancePageData.Limit.LimitHeight) <= 120)
                    apu2.Limit_height = Convert.ToInt16(advancePageData.Limit.LimitHeight);
                else
                    apu2.Limit_height =parent.getBackgroundData().Apu2.Limit.LimitHeight;

                // The length state is converted but not inverted, and the length accepts 10 to
                // 2000.
                apu2.Limit_length_state = Convert.ToByte(advancePageData.Limit.LimitLengthState);
                if (Convert.ToInt16(advancePageData.Limit.LimitLength) >= 10 && Convert.ToInt16(advancePageData.Limit.LimitLength) <= 2000)
                    apu2.Limit_length = Convert.ToInt16(advancePageData.Limit.LimitLength);
                else
                    apu2.Limit_length =parent.getBackgroundData().Apu2.Limit.LimitLength;

                apu2.Volate_state = advancePageData.Volate.Volate;
                // The warning voltage is checked in its displayed unit, 3.5 to 4.0, and then sent
                // multiplied by 100 as an Int16, so 3.7 becomes 370. The background fallback is
                // converted without the multiplication.
                if (Convert.ToDouble(advancePageData.Volate.WarningVolate) >= 3.5 && Convert.ToDouble(advancePageData.Volate.WarningVolate) <= 4.0)
                    apu2.m_WarningVolate1 = Convert.ToInt16(Convert.ToDouble(advancePageData.Volate.WarningVolate) * 100);
                else
                    apu2.m_WarningVolate1 = Convert.ToInt16(Convert.ToDouble(parent.getBackgroundData().Apu2.Volate.WarningVolate1));

                // The serious warning allows a lower floor, 3.0 to 4.0, and uses the same
                // times-100 scaling and the same unscaled fallback.
                if (Convert.ToDouble(advancePageData.Volate.WarningVolateSerious) >= 3.0 && Convert.ToDouble(advancePageData.Volate.WarningVolateSerious) <= 4.0)
                    apu2.m_WarningVolate2 = Convert.ToInt16(Convert.ToDouble(advancePageData.Volate.WarningVolateSerious) * 100);
                else
                    apu2.m_WarningVolate2 = Convert.ToInt16(Convert.ToDouble(parent.getBackgroundData().Apu2.Volate.WarningVolate2));

                // CaiVolate is scaled by 100 with no range check. A value whose product exceeds
                // 32767, or one that cannot be read as a number, throws and stops the whole
                // update.
                apu2.m_CaiVolate = Convert.ToInt16(Convert.ToDouble(advancePageData.Volate.CaiVolate) * 100);
                apu2.m_LEDWarning = advancePageData.Volate.LEDWarn;


                // The lance switch goes into lance_state here. UpdateDataImu also sends the same
                // switch as the lidar enable flag.
                apu2.lance_state = advancePageData.Lance.LanceSwitch;
                // The lance gain accepts 10 to 200, with a fallback from the background Lance
                // value.
                if (Convert.ToInt16(advancePageData.Lance.LanceGain) >= 10 && Convert.ToInt16(advancePageData.Lance.LanceGain) <= 200)
                    apu2.lance_gain = Convert.ToInt16(advancePageData.Lance.LanceGain);
                else
                    apu2.lance_gain =parent.getBackgroundData().Apu2.Lance.Lance;

                
                
                // The engine, electrical and engine-gain fields below are copied without checks.
                apu2.Engain_value = advancePageData.Engine.EngainValue;


                apu2.Ele_state = advancePageData.Ele.ELEValue;
                apu2.m_ELECailState = advancePageData.Ele.ELECailState;


                apu2.m_gain_eng = advancePageData.Eng.EngGain;
                apu2.m_rpm_eng = advancePageData.Eng.Rpm;


                // Servo outputs 1 to 8 each send middle, maximum, minimum, reverse and type
                // straight from the page's Sercali channels, and none of these values is
                // range-checked.
                apu2.Ser_O1_Mid = advancePageData.Sercali.Ch1.Mid;
                apu2.Ser_O1_Max = advancePageData.Sercali.Ch1.Max;
                apu2.Ser_O1_Min = advancePageData.Sercali.Ch1.Min;
                apu2.Ser_O1_Rev = advancePageData.Sercali.Ch1.Rev;
                apu2.Ser_O1_Type = advancePageData.Sercali.Ch1.Type;


                apu2.Ser_O2_Mid = advancePageData.Sercali.Ch2.Mid;
                apu2.Ser_O2_Max = advancePageData.Sercali.Ch2.Max;
                apu2.Ser_O2_Min = advancePageData.Sercali.Ch2.Min;
                apu2.Ser_O2_Rev = advancePageData.Sercali.Ch2.Rev;
                apu2.Ser_O2_Type = advancePageData.Sercali.Ch2.Type;


                apu2.Ser_O3_Mid = advancePageData.Sercali.Ch3.Mid;
                apu2.Ser_O3_Max = advancePageData.Sercali.Ch3.Max;
                apu2.Ser_O3_Min = advancePageData.Sercali.Ch3.Min;
                apu2.Ser_O3_Rev = advancePageData.Sercali.Ch3.Rev;
                apu2.Ser_O3_Type = advancePageData.Sercali.Ch3.Type;


                apu2.Ser_O4_Mid = advancePageData.Sercali.Ch4.Mid;
                apu2.Ser_O4_Max = advancePageData.Sercali.Ch4.Max;
                apu2.Ser_O4_Min = advancePageData.Sercali.Ch4.Min;
                apu2.Ser_O4_Rev = advancePageData.Sercali.Ch4.Rev;
                apu2.Ser_O4_Type = advancePageData.Sercali.Ch4.Type;



                apu2.Ser_O5_Mid = advancePageData.Sercali.Ch5.Mid;
                apu2.Ser_O5_Max = advancePageData.Sercali.Ch5.Max;
                apu2.Ser_O5_Min = advancePageData.Sercali.Ch5.Min;
                apu2.Ser_O5_Rev = advancePageData.Sercali.Ch5.Rev;
                apu2.Ser_O5_Type = advancePageData.Sercali.Ch5.Type;


                apu2.Ser_O6_Mid = advancePageData.Sercali.Ch6.Mid;
                apu2.Ser_O6_Max = advancePageData.Sercali.Ch6.Max;
                apu2.Ser_O6_Min = advancePageData.Sercali.Ch6.Min;
                apu2.Ser_O6_Rev = advancePageData.Sercali.Ch6.Rev;
                apu2.Ser_O6_Type = advancePageData.Sercali.Ch6.Type;

                apu2.Ser_O7_Mid = advancePageData.Sercali.Ch7.Mid;
                apu2.Ser_O7_Max = advancePageData.Sercali.Ch7.Max;
                apu2.Ser_O7_Min = advancePageData.Sercali.Ch7.Min;
                apu2.Ser_O7_Rev = advancePageData.Sercali.Ch7.Rev;
                apu2.Ser_O7_Type = advancePageData.Sercali.Ch7.Type;


                apu2.Ser_O8_Mid = advancePageData.Sercali.Ch8.Mid;
                apu2.Ser_O8_Max = advancePageData.Sercali.Ch8.Max;
                apu2.Ser_O8_Min = advancePageData.Sercali.Ch8.Min;
                apu2.Ser_O8_Rev = advancePageData.Sercali.Ch8.Rev;
                apu2.Ser_O8_Type = advancePageData.Sercali.Ch8.Type;


                // The lateral range, longitudinal range and frequency type are the last fields
                // set, and they are also unchecked.
                apu2.Ser_Lat_Rang = advancePageData.Sercali.SerLatRang;
                apu2.Ser_Lon_Rang = advancePageData.Sercali.SerLonRang;
                apu2.Ser_Fre_Type = advancePageData.Sercali.FreType;

                // The message is sent with the ACTION_APU_UP2 type, and any exception up to and
                // including the send is swallowed by the catch below.
                List<object> paramdatas = new List<object>();
                paramdatas.Add(apu2);
                ProxyAction proxyAction = new ProxyAction(ProxyActionType.Type.ACTION_APU_UP2, paramdatas);
                action.excuteAction(proxyAction);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Imu发送数据更新函数
        /// </summary>
        public void UpdateDataImu()
        {
            // The IMU message gathers fields from all three pages. The lidar flags come from the
            // advanced page, the GUID, GNSS offsets and magnetic calibration from the base page,
            // and the sensor switches from the tool page.
            GCSToIMU imu = new GCSToIMU();

            // The header matches the APU messages; the GUID is the base page's ImuGUID, the one
            // the IMU syncs fill.
            imu.Version[0] = 1;
            imu.Version[1] = 0;
            imu.Version[2] = 1;
            imu.Enable = 0;
            imu.type = 0;
            imu.GUID = basePageData.ImuGUID;

            // As in the APU methods, one catch covers the whole body, so an unreadable offset
            // cancels the IMU message.
            try
            {
                imu.AccState = Convert.ToByte(toolPageData.AccSwitch);
                imu.GyroState = Convert.ToByte(toolPageData.GrySwitch);

                // The IMU position offsets are always sent as zero, because no page field feeds
                // them.
                imu.xImu = 0;
                imu.yImu = 0;
                imu.zImu = 0;


                // The GNSS offsets accept -1000 to 1000 for x, y and z, falling back on the
                // background IMU GPS position.
                if (Convert.ToInt16(basePageData.FixGnsPos.GnsX) >= -1000 && Convert.ToInt16(basePageData.FixGnsPos.GnsX) <= 1000)
                    imu.xGPS = Convert.ToInt16(basePageData.FixGnsPos.GnsX);
                else
                    imu.xGPS =parent.getBackgroundData().Imu.Pos.GpsPosition.XPoint;

                if (Convert.ToInt16(basePageData.FixGnsPos.GnsY) >= -1000 && Convert.ToInt16(basePageData.FixGnsPos.GnsY) <= 1000)
                    imu.yGPS = Convert.ToInt16(basePageData.FixGnsPos.GnsY);
                else
                    imu.yGPS =parent.getBackgroundData().Imu.Pos.GpsPosition.YPoint;

                if (Convert.ToInt16(basePageData.FixGnsPos.GnsZ) >= -1000 && Convert.ToInt16(basePageData.FixGnsPos.GnsZ) <= 1000)
                    imu.zGPS = Convert.ToInt16(basePageData.FixGnsPos.GnsZ);
                else
                    imu.zGPS =parent.getBackgroundData().Imu.Pos.GpsPosition.ZPoint;

                // The angle has its own range, -180 to 180, and both ends are included.
                if (Convert.ToInt16(basePageData.FixGnsPos.GnsA) >= -180 && Convert.ToInt16(basePageData.FixGnsPos.GnsA) <= 180)
                    imu.aGPS = Convert.ToInt16(basePageData.FixGnsPos.GnsA);
                else
                    imu.aGPS =parent.getBackgroundData().Imu.Pos.GpsPosition.APoint;


                // The DGNS offsets repeat the -1000 to 1000 rule, with the D-prefixed background
                // points as fallbacks.
                if (Convert.ToInt16(basePageData.FixGnsPos.DgnsX) >= -1000 && Convert.ToInt16(basePageData.FixGnsPos.DgnsX) <= 1000)
                    imu.xGPS_DGNS = Convert.ToInt16(basePageData.FixGnsPos.DgnsX);
                else
                    imu.xGPS_DGNS =parent.getBackgroundData().Imu.Pos.GpsPosition.DXPoint;

                if (Convert.ToInt16(basePageData.FixGnsPos.DgnsY) >= -1000 && Convert.ToInt16(basePageData.FixGnsPos.DgnsY) <= 1000)
                    imu.yGPS_DGNS = Convert.ToInt16(basePageData.FixGnsPos.DgnsY);
                else
                    imu.yGPS_DGNS =parent.getBackgroundData().Imu.Pos.GpsPosition.DYPoint;

                if (Convert.ToInt16(basePageData.FixGnsPos.DgnsZ) >= -1000 && Convert.ToInt16(basePageData.FixGnsPos.DgnsZ) <= 1000)
                    imu.zGPS_DGNS = Convert.ToInt16(basePageData.FixGnsPos.DgnsZ);
                else
                    imu.zGPS_DGNS =parent.getBackgroundData().Imu.Pos.GpsPosition.DZPoint;

                // The three using flags are converted to bytes without checks.
                imu.GNSUsingFlag = Convert.ToByte(basePageData.FixGnsPos.GnsUsingFlag);
                imu.DGNSUsingFlag = Convert.ToByte(basePageData.FixGnsPos.DgnsUsingFlag);
                imu.doubleAntennaUsingFlag = Convert.ToByte(basePageData.FixGnsPos.DoubleAntennaUsingFlag);

                // The calibration type and the begin-calibration value come from the base page
                // without checks.
                imu.magnic_calitype = basePageData.Magnetic.Calitype;
                imu.magnic_begincalit = basePageData.Magnetic.BeginCali;
                // The magnetic state is not taken from the page. It echoes the state last read
                // into the background data.
                imu.magnic_state =parent.getBackgroundData().Imu.Magnetic.MagneticState;

     
                // Both branches below overwrite this 0, so LanceControl alone decides the value.
                imu.LidarStateControl = 0;
                if (advancePageData.Lance.LanceControl == true)
                    imu.LidarStateControl = 1;// actionState 启动 关闭标志位，1：启动，0：关闭。
                else
                    imu.LidarStateControl = 0;

                // This is the same LanceSwitch value that UpdateDataAPU2 sends as lance_state.
                imu.LidarEnableFlag = advancePageData.Lance.LanceSwitch; //precentState 预定待命标志位，1：启动，0：关闭。

                


                List<object> paramdatas = new List<object>();
                paramdatas.Add(imu);
                // The message is sent with the ACTION_IMU_UP type, and the catch below drops any
                // failure from building or sending it.
                ProxyAction proxyAction = new ProxyAction(ProxyActionType.Type.ACTION_IMU_UP, paramdatas);
                action.excuteAction(proxyAction);
            }
            catch
            {
            }


        }

    }
}
