/*
 * Tracks two heartbeat streams from the drone, the APU with three sources and the IMU with one,
 * and reports them to the manager as events. Enable actions start 300 ms timers that send ask
 * packets. Each beat reaches onDroneEventListener through the subscription made in the constructor
 * and restarts its source's 3 s watchdog and a 10 s long timer. A watchdog expiry raises a timeout
 * event; a long-timer expiry returns the state to Idle, so the next beat raises a first-heartbeat
 * event again. Timers fire on thread-pool threads, so shared flags change through Interlocked.
 */
using System;
using System.Timers;
using System.Threading;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.ApiAction;


namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone
{
    public class QuarofenDroneAssistantHeartbeat:IDroneEventObserver
    {
        /// <summary>
        /// Sends the APU ask every 300 ms while running. Only ACTION_APU_HEARTBEAT starts it;
        /// disabling or a disconnected event stops it.
        /// </summary>
        private System.Timers.Timer apuAsktimer;
        /// <summary>
        /// One watchdog per APU source, all sharing apuTimeout. Each is restarted only by its own
        /// source's beat, so one silent source is enough to clear the readiness of the whole APU.
        /// </summary>
        private System.Timers.Timer apu1Heartbeattimer;
        private System.Timers.Timer apu2Heartbeattimer;
        private System.Timers.Timer apu3Heartbeattimer;
        /// <summary>
        /// Seen flags for the three APU sources; a flag is 1 once its source has beaten since the
        /// last apuTimeout. apuflag becomes 1 when all three are 1 and stays 1 until an apuTimeout,
        /// so meanwhile every APU beat raises the ready event.
        /// </summary>
        private int apu1Time = 0;
        private int apu2Time = 0;
        private int apu3Time = 0;
        private int apuflag = 0;

        /// <summary>
        /// IMU counterparts: one ask timer enabled by ACTION_IMU_HEARTBEAT and one 3 s watchdog,
        /// since the IMU has a single source.
        /// </summary>
        private System.Timers.Timer imuAsktimer;
        private System.Timers.Timer imuHeartbeattimer;

        private IDroneOutput outStream;
        /// <summary>
        /// Receives every event raised here, always with a null drone, and is also where this
        /// object subscribes for incoming events.
        /// </summary>
        private IDrone droneManage;

        private System.Timers.Timer APULongHeartbeattimer;
        /// <summary>
        /// Held as int so Interlocked.Exchange can swap it atomically; the HeartBeatState values
        /// are cast in and out.
        /// </summary>
        private int myApuState=(int)HeartBeatState.Idle;

        private System.Timers.Timer IMULongHeartbeattimer;
        private int myImuState = (int)HeartBeatState.Idle;

        public QuarofenDroneAssistantHeartbeat(IDroneOutput output, IDrone manage)
        {
            this.outStream = output;
            this.droneManage = manage;

            // Every timer starts disabled; nothing runs until a connected event or an enable
            // action arrives. Intervals are in milliseconds.
            this.apuAsktimer = new System.Timers.Timer(300);
            this.apuAsktimer.Elapsed += new System.Timers.ElapsedEventHandler(askingAPUState);
            this.apuAsktimer.AutoReset = true;
            this.apuAsktimer.Enabled = false;

            this.imuAsktimer = new System.Timers.Timer(300);
            this.imuAsktimer.Elapsed +=new System.Timers.ElapsedEventHandler(askingIMUState);
            this.imuAsktimer.AutoReset = true;
            this.imuAsktimer.Enabled = false;

            // AutoReset keeps a watchdog firing every 3 s for as long as its source stays silent,
            // so its timeout event repeats rather than appearing once.
            this.apu1Heartbeattimer = new System.Timers.Timer(3000);
            this.apu1Heartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(this.apuTimeout);
            this.apu1Heartbeattimer.AutoReset = true;
            this.apu1Heartbeattimer.Enabled = false;

            this.apu2Heartbeattimer = new System.Timers.Timer(3000);
            this.apu2Heartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(this.apuTimeout);
            this.apu2Heartbeattimer.AutoReset = true;
            this.apu2Heartbeattimer.Enabled = false;

            this.apu3Heartbeattimer = new System.Timers.Timer(3000);
            this.apu3Heartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(this.apuTimeout);
            this.apu3Heartbeattimer.AutoReset = true;
            this.apu3Heartbeattimer.Enabled = false;

            this.imuHeartbeattimer = new System.Timers.Timer(3000);
            this.imuHeartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(this.imuTimeout);
            this.imuHeartbeattimer.AutoReset = true;
            this.imuHeartbeattimer.Enabled = false;

            this.APULongHeartbeattimer = new System.Timers.Timer(10*1000);
            this.APULongHeartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(APULongTimeOut);
            this.APULongHeartbeattimer.AutoReset = true;
            this.APULongHeartbeattimer.Enabled = false;

            this.IMULongHeartbeattimer = new System.Timers.Timer(10*1000);
            this.IMULongHeartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(IMULongTimeOut);
            this.IMULongHeartbeattimer.AutoReset = true;
            this.IMULongHeartbeattimer.Enabled = false;

            // 增加属性变化接收
            this.droneManage.addAttrNotify(this);
        }

        /// <summary>
        /// Any APU source restarts this timer, so it fires only after 10 s with no beat from all
        /// three. The next beat then raises the first-heartbeat event again.
        /// </summary>
        private void APULongTimeOut(object source, System.Timers.ElapsedEventArgs e)
        {
            Interlocked.Exchange(ref this.myApuState, (int)HeartBeatState.Idle);
        }

        private void IMULongTimeOut(object source, System.Timers.ElapsedEventArgs e)
        {
            Interlocked.Exchange(ref this.myImuState, (int)HeartBeatState.Idle);
        }

        /// <summary>
        /// A fresh ask message is built on each tick. A send failure is swallowed, so the timer
        /// keeps running and the next tick retries.
        /// </summary>
        private void askingAPUState(object source, System.Timers.ElapsedEventArgs e)
        {
            GCSToAPUASK APUASK = new GCSToAPUASK();

            APUASK.Version[0] = 0x01;
            APUASK.Version[1] = 0x00;
            APUASK.Version[2] = 0x01;

            APUASK.Enable = 0x01;
            APUASK.type = 0x00;
            APUASK.GUID = 0x00;
            APUASK.TS = 0x00000000;

            try
            {
                packMes mes = new packMes(APUASK.pack());
                this.outStream.sendMessage(mes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as askingAPUState, with the IMU ask message.
        /// </summary>
        private void askingIMUState(object source, System.Timers.ElapsedEventArgs e)
        {
            GCSToIMUASK ImuAsk = new GCSToIMUASK();

            ImuAsk.Version[0] = 0x01;
            ImuAsk.Version[1] = 0x00;
            ImuAsk.Version[2] = 0x01;

            ImuAsk.Enable = 0x01;
            ImuAsk.type = 0x00;
            ImuAsk.GUID = 0x00;
            ImuAsk.TS = 0x00000000;

            try
            {
                packMes mes = new packMes(ImuAsk.pack());
                this.outStream.sendMessage(mes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Example: apu1 and apu2 keep beating but apu_channel goes quiet. After 3 s its watchdog
        /// clears all three flags and apuflag. Beats from apu1 and apu2 alone cannot set apuflag
        /// again, so the ready event stops until apu_channel returns.
        /// </summary>
        private void apuTimeout(object source, System.Timers.ElapsedEventArgs e)
        {
            lock (this)
            {
                Interlocked.Exchange(ref this.apuflag, 0);
                Interlocked.Exchange(ref this.apu1Time , 0);
                Interlocked.Exchange(ref this.apu2Time , 0);
                Interlocked.Exchange(ref this.apu3Time , 0);
            }

           
            // Raised on every expiry, even when the flags were already clear.
            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_apu_timeout");
            this.droneManage.onDroneEvent(e1, null);
        }

        /// <summary>
        /// Only reports; myImuState is left for the long timer to reset.
        /// </summary>
        private void imuTimeout(object source, System.Timers.ElapsedEventArgs e)
        {
            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_imu_timeout");
            this.droneManage.onDroneEvent(e1, null);
        }

        /// <summary>
        /// Raised on every APU beat while apuflag is 1, not only when readiness is first reached.
        /// </summary>
        private void apuReady()
        {
            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_apu1_ready");
            this.droneManage.onDroneEvent(e1, null);
        }

        private void imuReady()
        {
            // Stop then Start restarts the 3 s countdown from now.
            this.imuHeartbeattimer.Stop();
            this.imuHeartbeattimer.Start();
                                               
            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_imu_ready");
            this.droneManage.onDroneEvent(e1, null);
        }

        #region IDroneEventObserver 成员
        public void onDroneEventListener(object client, DroneEventsType e)
        {
            // Event names not listed fall to default and are ignored.
            switch (e.Type)
            {
                case "connecting":
                    break;

                case "connected":
                    {
                        // Starts the four watchdogs but not the ask timers; without beats, each
                        // watchdog raises its timeout every 3 s.
                        this.apu1Heartbeattimer.Start();
                        this.apu2Heartbeattimer.Start();
                        this.apu3Heartbeattimer.Start();
                        this.imuHeartbeattimer.Start();
                    }
                    break;

                case "disconnected":
                    {
                        // Stops the watchdogs and ask timers; the long timers, the states and the
                        // seen flags keep their values.
                        this.apu1Heartbeattimer.Stop();
                        this.apu2Heartbeattimer.Stop();
                        this.apu3Heartbeattimer.Stop();
                        this.imuHeartbeattimer.Stop();

                        this.apuAsktimer.Stop();
                        this.imuAsktimer.Stop();
                    }
                    break;

                case "quarofen_assistant_apu1":
                    // Worked case: if apu2 and apu_channel have already beaten, this apu1 beat
                    // makes all three flags 1. If the state was Idle, the first-heartbeat event is
                    // raised. apuflag then becomes 1, so this same beat also raises the ready
                    // event.
                    Interlocked.Exchange(ref this.apu1Time,1);
                    if (this.apu3Time == 0x01 && this.apu2Time == 0x01 && this.apu1Time == 0x01)
                    {
                        // Writes HeartBeatState.Connected. Only the caller that sees Idle here
                        // raises the first-beat event.
                        if (Interlocked.Exchange(ref this.myApuState, (int)HeartBeatState.Connected) == (int)HeartBeatState.Idle)
                        {
                            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_apu_heartbeat_frist");
                            this.droneManage.onDroneEvent(e1, null);
                        }
                     
                        Interlocked.Exchange(ref this.apuflag, 1);
                    }

                    if (this.apuflag == 0x01)
                    {
                        this.apuReady();
                    }

                    // Any APU beat restarts the shared long timer, then this source's own
                    // watchdog.
                    this.APULongHeartbeattimer.Stop();
                    this.APULongHeartbeattimer.Start();
                                        
                    this.apu1Heartbeattimer.Stop();
                    this.apu1Heartbeattimer.Start();
                    break;

                case "quarofen_assistant_apu2":
                    // Same steps as apu1, for the second source and its watchdog.
                    Interlocked.Exchange(ref this.apu2Time, 1);

                    if (this.apu3Time == 0x01 && this.apu2Time == 0x01 && this.apu1Time == 0x01)
                    {
                        if (Interlocked.Exchange(ref this.myApuState, (int)HeartBeatState.Connected) == (int)HeartBeatState.Idle)
                        {
                            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_apu_heartbeat_frist");
                            this.droneManage.onDroneEvent(e1, null);  
                        }
                      
                        Interlocked.Exchange(ref this.apuflag, 1);
                    }

                    if (this.apuflag == 0x01)
                    {
                        this.apuReady();
                    }

                    this.APULongHeartbeattimer.Stop();
                    this.APULongHeartbeattimer.Start();

                    this.apu2Heartbeattimer.Stop();
                    this.apu2Heartbeattimer.Start();
                    break;

                case "quarofen_assistant_apu_channel":
                    // Same steps, for the third source, which sets apu3Time.
                    Interlocked.Exchange(ref this.apu3Time,1);

                    if (this.apu3Time == 0x01 && this.apu2Time == 0x01 && this.apu1Time == 0x01)
                    {
                        if (Interlocked.Exchange(ref this.myApuState, (int)HeartBeatState.Connected) == (int)HeartBeatState.Idle)
                        {
                            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_apu_heartbeat_frist");
                            this.droneManage.onDroneEvent(e1, null);  
                        }
                      
                        Interlocked.Exchange(ref this.apuflag, 1);
                    }

                    if (this.apuflag == 0x01)
                    {
                        this.apuReady();
                    }

                    this.APULongHeartbeattimer.Stop();
                    this.APULongHeartbeattimer.Start();

                    this.apu3Heartbeattimer.Stop();
                    this.apu3Heartbeattimer.Start();
                    break;

                case "quarofen_assistant_imu":
                    {
                        // With a single source, each IMU beat is ready at once. It raises the
                        // first-heartbeat event if the state was Idle, then the ready event, then
                        // restarts both timers.
                        if (Interlocked.Exchange(ref this.myImuState, (int)HeartBeatState.Connected) == (int)HeartBeatState.Idle)
                        {
                            QuarofenDroneEventsType e1 = new QuarofenDroneEventsType("quarofen_assistant_imu_heartbeat_frist");
                            this.droneManage.onDroneEvent(e1, null);  
                        }
                      
                        this.imuReady();

                        this.IMULongHeartbeattimer.Stop();
                        this.IMULongHeartbeattimer.Start();

                        this.imuHeartbeattimer.Stop();
                        this.imuHeartbeattimer.Start();
                    }
                    break;

                default:
                    break;
            }

            return;
        }
        #endregion

        #region IDroneEventObserver 成员

        public void executeAsyncAction(ProxyAction action)
        {
            // The first data element must unbox to bool, or the cast throws.
            switch (action.getType())
            {
                case ProxyActionType.Type.ACTION_APU_HEARTBEAT:
                    {
                        bool value = (bool)(action.getData()[0]);
                        if (value)
                        {
                            // Running the long timer alongside polling means 10 s without an
                            // answer returns the state to Idle. Disabling stops it, so the state
                            // then keeps its last value.
                            this.APULongHeartbeattimer.Start();

                            this.apuAsktimer.Start();
                        }
                        else
                        {
                            this.APULongHeartbeattimer.Stop();

                            this.apuAsktimer.Stop();
                        }
                    }
                    break;

                case ProxyActionType.Type.ACTION_IMU_HEARTBEAT:
                    {
                        bool value = (bool)(action.getData()[0]);
                        if (value)
                        {
                            this.IMULongHeartbeattimer.Start();

                            this.imuAsktimer.Start();
                        }
                        else
                        {
                            this.IMULongHeartbeattimer.Stop();

                            this.imuAsktimer.Stop();
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion


        /// <summary>
        /// The state fields above start Idle, take Connected on a beat and Idle again on a long timeout.
        /// </summary>
        private enum HeartBeatState
        {
            Idle = 0,
            Connected
        }
    }
}
