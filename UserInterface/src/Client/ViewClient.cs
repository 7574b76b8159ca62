/*
 * Connects the WPF main window to a drone data proxy through a single shared client. Construction
 * registers an API_QUAROFEN proxy with a new DroneServer and subscribes this object to its events.
 * UI code sends actions through excuteAction, which drops APU and IMU upload actions until their
 * ready gates open and adds stored APU1, APU2 and IMU data to config writes. Proxy events arrive
 * in notifyAttributeUpdate, which updates BackgroundData and ConnectState directly or queues work
 * that changes window controls on the dispatcher. DeleteClient disconnects, unsubscribes,
 * unregisters and clears the singleton, so the next CreateInstance builds a fresh client and
 * server.
 */
using DroneDataLibary;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.Event;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using UserInterface.View;

namespace UserInterface.Client
{
    public class ViewClient : IDroneObserver,IExcuteAction
    {
        /// <summary>
        /// Marked volatile so the unlocked null check in CreateInstance and DeleteClient reads the
        /// instance another thread has published.
        /// </summary>
        private static volatile ViewClient _instance = null;
        private static readonly object lockHelper = new object();

        /// <summary>
        /// Uses double-checked locking: the lock is taken only while no instance exists. Only the
        /// first call's parent is stored; later calls return the existing client and ignore their
        /// argument.
        /// </summary>
        public static ViewClient CreateInstance(MainWindow parent)
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        // The constructor has already registered the proxy and subscribed to
                        // events by the time the parent window is assigned on the next line.
                        _instance = new ViewClient();
                        _instance.myParent = parent;
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Each ViewClient creates its own DroneServer, so a client built after DeleteClient uses a
        /// new server.
        /// </summary>
        private DroneServer myServer = new DroneServer();
        
        private IDroneProxy myProxy;
        /// <summary>
        /// Set by registerProxy; DeleteClient needs it to unregister the proxy.
        /// </summary>
        private uint proxyId;
        /// <summary>
        /// Written by the APU and IMU data events and read back when excuteAction builds a config
        /// write.
        /// </summary>
        private UserInterface.Modle.BackGround.BackgroundData backData = new UserInterface.Modle.BackGround.BackgroundData();
        public UserInterface.Modle.BackGround.BackgroundData BackData
        {
            get 
            {
                return backData;
            }
        }
        /// <summary>
        /// The public field and the State property return the same object.
        /// </summary>
        public UserInterface.Modle.BackGround.ConnectState connectState = new UserInterface.Modle.BackGround.ConnectState();
        public UserInterface.Modle.BackGround.ConnectState State
        {
            get
            {
                return connectState;
            }
        }
        private UserInterface.View.MainWindow myParent;
        private enum HeartFristState
        {
            Idle,
            RsAPU1,
            RsAPU2,
            Will
        }
        private enum APUState
        {
            Ready,
            Timeout
        }
        /// <summary>
        /// Both gates start as Timeout, so APU and IMU requests are dropped until the matching
        /// READY event arrives. They are ints so Interlocked.Exchange can set them.
        /// </summary>
        private int apuState = (int)APUState.Timeout;
        private int imuState = (int)APUState.Timeout;
        private object stateLockHelper = new object();
        private ViewClient()
        {
            InitialClient();
        }
        private void InitialClient()
        {
            myProxy = myServer.registerProxy(out proxyId, ProxyType.Type.API_QUAROFEN);   //注册ViewProxy，同时获得对应的proxyId         
            // Subscribing here is what routes proxy events into notifyAttributeUpdate.
            myProxy.addAttrNotify(this);
        }

        /// <summary>
        /// Wraps the parameters as the only item in the action's list. The method returns nothing;
        /// the UI reacts later to EVENT_CONNECT or EVENT_CONERROR in notifyAttributeUpdate.
        /// </summary>
        public void ConnectNewPort(PhysicalInterface.Parameter.ConnectionParameter ConnectPara)
        {
            List<object> paraList = new List<object>();
            paraList.Add(ConnectPara);
            ProxyAction action = new ProxyAction(ProxyActionType.Type.ACTION_CONNECT, paraList);
            myProxy.executeAction(action);
        }

        /// <summary>
        /// Tears down in a fixed order: disconnect, stop notifications, unregister the proxy, then
        /// clear the singleton. A second call finds _instance null and does nothing.
        /// </summary>
        public void DeleteClient()
        {
            if (_instance != null)
            {
                lock (lockHelper)
                {
                    if (_instance != null)
                    {
                        // The disconnect action carries a NONE-type connection parameter with a
                        // null second argument.
                        PhysicalInterface.Parameter.ConnectionParameter p = new PhysicalInterface.Parameter.ConnectionParameter(PhysicalInterface.Parameter.ConnectionTypes.Type.NONE, null);
                        List<object> list = new List<object>();
                        list.Add(p);
                        ProxyAction action = new ProxyAction(ProxyActionType.Type.ACTION_DISCONNECT, list);
                        myProxy.executeAction(action);
                        myProxy.deleteAttrNotify(this); // 取消注册设备addProxy->featured					
                        myServer.unregisterProxy(proxyId); // 关闭数据代理
                        // Once this is null, the next CreateInstance call builds a new client,
                        // server and proxy.
                        _instance = null;
                    }
                }
            }
        }
        /// <summary>
        /// 负责发送数据给驱动
        /// </summary>
        /// <param name="myAction"></param>
        public void excuteAction(ProxyAction myAction)
        {
            // APU uploads are dropped with no error while apuState is Timeout. For example, an
            // ACTION_APU_UP1 sent before EVENT_ASSISTANT_APU_READY never reaches the proxy.
            if (myAction.getType() == ProxyActionType.Type.ACTION_APU_UP1)
            {
                if (apuState == (int)APUState.Ready)
                {
                    myProxy.executeAction(myAction);
                }
            }
            else if (myAction.getType() == ProxyActionType.Type.ACTION_APU_UP2)
            {
                if (apuState == (int)APUState.Ready)
                {
                    myProxy.executeAction(myAction);
                }
            }
            else if (myAction.getType() == ProxyActionType.Type.ACTION_IMU_UP)
            {
                // IMU uploads check the separate imuState gate, which the IMU READY and TIMEOUT
                // events move.
                if (imuState == (int)APUState.Ready)
                {
                    myProxy.executeAction(myAction);
                }
            }
            else if (myAction.getType() == ProxyActionType.Type.ACTION_CONFIG_WRITE)
            {
                // The new action carries the caller's parameters followed by the stored Apu1, Apu2
                // and Imu values, in that order.
                List<object> paraList;
                paraList = myAction.getData();
                paraList.Add(this.BackData.Apu1);
                paraList.Add(this.BackData.Apu2);
                paraList.Add(this.BackData.Imu);
                ProxyAction action = new ProxyAction(ProxyActionType.Type.ACTION_CONFIG_WRITE, paraList);
                myProxy.executeAction(action);
            }
            else
            {
                // Every other action type goes to the proxy unchanged.
                myProxy.executeAction(myAction);
            }
            
        }

        /// <summary>
        /// Event types not listed in the switch are ignored. Where an event changes window
        /// controls, the work is queued to the thread pool before Dispatcher.Invoke, so this method
        /// does not block while it waits for the UI thread.
        /// </summary>
        public void notifyAttributeUpdate(Object client, ProxyEvent attr)
        {
            switch (attr.getType())
            {
                case ProxyEventType.Type.EVENT_ASSISTANT_IMU:
                    {
                        // Reads the IMU attribute from the proxy, passes it through
                        // GeneralSerial.Reserialize and casts it. Unlike APU data, this is stored
                        // whether or not imuState is Ready.
                        this.backData.Imu = (DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenAssistantImu)DroneDataLibary.General.GeneralSerial.Reserialize(myProxy.getAttribute(new ProxyDataType(ProxyDataType.Type.DATA_ASSISTANT_IMU)));
                        // Each IMU data event marks the IMU as connected.
                        this.connectState.ImuState = new UserInterface.Modle.BackGround.StateEventArgs(true);
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_APU1:
                    {
                        // APU data is ignored while the gate is Timeout, so stored values stay
                        // unchanged until EVENT_ASSISTANT_APU_READY.
                        if (apuState == (int)APUState.Ready)
                        {
                            this.backData.Apu1 = (DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenAssistantApu1)DroneDataLibary.General.GeneralSerial.Reserialize(myProxy.getAttribute(new ProxyDataType(ProxyDataType.Type.DATA_ASSISTANT_APU1)));
                        }
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_APU2:
                    {
                        if (apuState == (int)APUState.Ready)
                        {
                            this.backData.Apu2 = (DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant.QuarofenAssistantApu2)DroneDataLibary.General.GeneralSerial.Reserialize(myProxy.getAttribute(new ProxyDataType(ProxyDataType.Type.DATA_ASSISTANT_APU2)));
                        }
                        break;
                    }
                case ProxyEventType.Type.EVENT_DISCONNECT:
                    {
                        // Disconnect clears both shown states but leaves apuState and imuState
                        // unchanged; only the READY and TIMEOUT events move those gates.
                        this.connectState.ApuState = new UserInterface.Modle.BackGround.StateEventArgs(false);
                        this.connectState.ImuState = new UserInterface.Modle.BackGround.StateEventArgs(false);
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_APU_TIMEOUT:
                    { 
                        this.connectState.ApuState = new UserInterface.Modle.BackGround.StateEventArgs(false);
                        // The displayed state is cleared first, then the gate closes, so later APU
                        // uploads and APU data events are dropped.
                        Interlocked.Exchange(ref apuState, (int)APUState.Timeout);
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_APU_READY:
                    {
                        this.connectState.ApuState = new UserInterface.Modle.BackGround.StateEventArgs(true);
                        // Opening the gate lets APU uploads through and lets APU1/APU2 data events
                        // update backData.
                        Interlocked.Exchange(ref apuState, (int)APUState.Ready);
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_IMU_TIMEOUT:
                    {
                        this.connectState.ImuState = new UserInterface.Modle.BackGround.StateEventArgs(false);
                        Interlocked.Exchange(ref imuState, (int)APUState.Timeout);
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_IMU_READY:
                    {
                        // Unlike EVENT_ASSISTANT_APU_READY, this does not set ImuState; the IMU shows
                        // as connected only when the next EVENT_ASSISTANT_IMU arrives.
                        Interlocked.Exchange(ref imuState, (int)APUState.Ready);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_UPDATE_VERSION:
                    {
                        // These version, status and device events pass the raw event to
                        // BackgroundData, which reads what it needs from it.
                        backData.doUpdateVersion(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_STATUS_CHANGE:
                    {
                        backData.doStatusChange(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_DEVICE_ONLINE:
                    {
                        backData.doDeviceOnline(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_DEVICE_OFFLINE:
                    {
                        backData.doDeviceOffline(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_VERSION_UPDATA:
                    {
                        backData.doVersionUpdate(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_PROGRESS_UPDATA:
                    {
                        backData.doProgress(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_YMODE_UPDATA:
                    {
                        backData.doYmodeUpdata(attr);
                        break;
                    }
                case ProxyEventType.Type.QUAROFEN_FIRMWARE_STATUS:
                    {
                        backData.doFirmwareStatus(attr);
                        break;
                    }
                // The three config results share one handler; doConfigStatus receives the event
                // and can tell them apart by its type.
                case ProxyEventType.Type.QUAROFEN_CONFIG_READ_OK:
                case ProxyEventType.Type.QUAROFEN_CONFIG_READ_FALUT:
                case ProxyEventType.Type.QUAROFEN_CONFIG_WRITE_OK:
                    {
                        backData.doConfigStatus(attr);
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_APU_HEARTBEAT_FRIST:
                    {
                        // The empty catch covers only building and queueing the callback.
                        // Exceptions thrown later inside the callback happen on a pool thread and
                        // are not caught here.
                        try
                        {
                            WaitCallback callback = new WaitCallback((b)=>{
                                this.myParent.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The first APU heartbeat restarts the first-refresh timers of
                                    // both the base APU1 view and the advanced APU2 view.
                                    this.myParent.ForeGround.BaseApu1FristReflushTimerRestart();
                                    this.myParent.ForeGround.AdvanceApu2FristReflushTimerRestart();
                                }));
                            });
                            System.Threading.ThreadPool.QueueUserWorkItem(callback);
                        }
                        catch { }
                        break;
                    }
                case ProxyEventType.Type.EVENT_ASSISTANT_IMU_HEARTBEAT_FRIST:
                    {
                        try
                        {
                           WaitCallback callback = new WaitCallback((b)=>{
                                this.myParent.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The first IMU heartbeat restarts the IMU first-refresh timers
                                    // on both the base and advanced pages.
                                    this.myParent.ForeGround.BaseImuFristReflushTimerRestart();
                                    this.myParent.ForeGround.AdvanceImuFristReflushTimerRestart();
                                }));
                            });
                            System.Threading.ThreadPool.QueueUserWorkItem(callback);
                        }
                        catch { }
                        break;
                    }
                case ProxyEventType.Type.EVENT_CONNECT:
                    {
                        try
                        {
                            WaitCallback callback = new WaitCallback((b) =>
                            {
                                this.myParent.Dispatcher.Invoke(new Action(() =>
                                {
                                    // After a successful connect, the tip label shows a success
                                    // message and the TCPCon button text changes to offer a WiFi
                                    // reconnect.
                                    this.myParent.frimPage.Tips.Content = "进入成功";
                                    this.myParent.TCPCon.Content ="重连WIFI";
                                }));
                            });
                            System.Threading.ThreadPool.QueueUserWorkItem(callback);
                        }
                        catch { }
                        break;
                    }
                case ProxyEventType.Type.EVENT_CONERROR:
                    {
                        try
                        {
                            WaitCallback callback = new WaitCallback((b) =>
                            {
                                this.myParent.Dispatcher.Invoke(new Action(() =>
                                {
                                    // CommLinkType 1 shows Port blue and TCPCon black; 2 reverses
                                    // the colours. Both reset the TCPCon text to "WIFI", and any
                                    // other value leaves the controls unchanged.
                                    if (myParent.CommLinkType == 1)
                                    {
                                        this.myParent.Port.Foreground = System.Windows.Media.Brushes.Blue;
                                        this.myParent.TCPCon.Foreground =System.Windows.Media.Brushes.Black;
                                        this.myParent.TCPCon.Content = "WIFI";
                                    }
                                    else if (myParent.CommLinkType == 2)
                                    {
                                        this.myParent.Port.Foreground = System.Windows.Media.Brushes.Black;
                                        this.myParent.TCPCon.Foreground = System.Windows.Media.Brushes.Blue;
                                        this.myParent.TCPCon.Content = "WIFI";
                                    }
                                }));
                            });
                            System.Threading.ThreadPool.QueueUserWorkItem(callback);
                        }
                        catch { }
                        break;

                    }
            }
        }
    }
}
