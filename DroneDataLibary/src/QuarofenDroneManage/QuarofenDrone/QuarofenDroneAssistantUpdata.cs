/*
 * Bridges an IUpgrade upgrader and a drone link. Each upgrader callback (version, status, device
 * online and offline, progress, YModem, firmware status) is packed into a named
 * QuarofenDroneEventsType with an ordered data list and passed to droneManage.onDroneEvent.
 * Packets the upgrader asks to send arrive in SendPacket, are built into Quarofen message objects
 * and written to outStream. Incoming Quarofen messages in onMessageReceived are unpacked into
 * UAVReceivedPacketEventArgs and handed to the current upgrader. executeAsyncAction creates,
 * drives and disposes that upgrader, and a "disconnected" event also disposes it; the upgrade
 * field is the shared state, guarded by lockHelper.
 */
using System;
using System.Collections.Generic;

using System.Collections.Concurrent;

using AssistantManager.UpgradeControl;
using AssistantManager.UpgradeControl.InterfaceDate;
using AssistantManager.UpgradeControl.Interface;

using AssistantManager.UAVDevice;






using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.DroneManage;
using PhysicalInterface.Message;
using PhysicalInterface.Message.QuarofenMessage;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message.QuarofenMessage.Update;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone
{
    /// <summary>
    /// A single object serves as the upgrader's observer and IO and also as the drone's event
    /// observer, so data passes between the two sides through its methods.
    /// </summary>
    public class QuarofenDroneAssistantUpdata : IUpgradeObserver, IUpgradeIO, IDroneEventObserver
    {
        /// <summary>
        /// Static, so every instance of this class takes the same lock, even though each instance
        /// guards its own upgrade field.
        /// </summary>
        private static readonly object lockHelper = new object();

        /// <summary>
        /// Null until an enable request creates it. It is set back to null on disable, on a dispose
        /// request or on a "disconnected" event, and every write happens under lockHelper.
        /// </summary>
        private IUpgrade upgrade;

        /// <summary>
        /// Destination for the packets built in SendPacket.
        /// </summary>
        private IDroneOutput outStream;

        private DroneDataLibary.DroneManage.IDrone droneManage;

        public QuarofenDroneAssistantUpdata(IDroneOutput outStream, DroneDataLibary.DroneManage.IDrone droneManage)
        {
            this.outStream = outStream;
            this.droneManage = droneManage;

            // Registers this object with droneManage through addAttrNotify as soon as it is
            // constructed, before any upgrader exists.
            this.droneManage.addAttrNotify(this);
        }
        #region 升级工具内部消息回调

        //属性变更消息推送
        #region [属性变更消息推送]
        /// <summary>
        /// 版本更新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void updateVersion(object sender, UpdateVersionEventArgs e)
        {
            // Listeners read these lists by position: here the node comes first, then the version.
            // Each event below keeps a fixed order in the same way.
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);
            datas.Add(e.DeviceVersion);
            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_update_version", datas);
            // Every callback in this region passes null as the second argument of onDroneEvent.
            droneManage.onDroneEvent(type, null);
        }
        /// <summary>
        /// 状态变更事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void statusChange(object sender, StatusChangeEventArgs e)
        {
            List<object> datas = new List<object>();
            // Carries a single item, the new state.
            datas.Add(e.CurrentState);
            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_status_change", datas);
            droneManage.onDroneEvent(type, null);
        }
        /// <summary>
        /// 设备上线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void deviceOnline(object sender, DeviceOnlineEventArgs e)
        {
            // Order: node, device ID, version.
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);
            datas.Add(e.DeviceId);
            datas.Add(e.DeviceVersion);
            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_device_online", datas);
            droneManage.onDroneEvent(type, null);
        }
        /// <summary>
        /// 设备下线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void deviceOffline(object sender, DeviceOfflineEventArgs e)
        {
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);//falsh 1 apu1 2 apu2 3 apu3 4 imu1 5 imu2 6;
            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_device_offline", datas);
            droneManage.onDroneEvent(type, null);
        }
        /// <summary>
        /// 版本更新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void versionUpdate(object sender, VersionUpdateEventArgs e)
        {
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);//仅对 flash有用

            datas.Add(e.VersionList);//版本集合
            // Both branches build and send the same event, so an empty list is reported just like
            // a non-empty one; a null VersionList throws on Length before anything is sent.
            if (e.VersionList.Length > 0)
            {
                QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_version_updata", datas);
                droneManage.onDroneEvent(type, null);
            }
            else
            {
                QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_version_updata", datas);
                droneManage.onDroneEvent(type, null);
            }
        }
        /// <summary>
        /// 升级进度通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void progressUpdate(object sender, ProgressUpdateEventArgs e)
        {
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);
            // Order: node, then percent.
            datas.Add(e.Percent);

            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_progress_updata", datas);
            droneManage.onDroneEvent(type, null);
        }
        /// <summary>
        /// Y-Modem升级通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void yModemUpdate(object sender, YModemUpdateEventArgs e)
        {
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);
            // Order: node, then current status.
            datas.Add(e.CurrentStatus);

            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_ymode_updata", datas);
            droneManage.onDroneEvent(type, null);
        }

        public void firmwareStatusChange(object sender, FirmwareStatusChangeEventArgs e)
        {
            // Three items: node, current status, then DevNote.
            List<object> datas = new List<object>();
            datas.Add(e.DeviceNode);
            datas.Add(e.CurrentStatus);
            datas.Add(e.DevNote);

            QuarofenDroneEventsType type = new QuarofenDroneEventsType("quarofen_firmware_status", datas);
            droneManage.onDroneEvent(type, null);
        }
        #endregion

        /// <summary>
        /// 此事件相应驱动层上图通讯协议 ，编辑后，可实现向驱动层传输上图通讯协议
        /// </summary>
        /// <param name="sender">委托所有者</param>
        /// <param name="e">上图端透传的包数据模型，其中包括地址，包头，包体（Payload）等参数信息</param>
        public void SendPacket(object sender, UAVSendPacketEventArgs e)
        {
            // pk stays null for any LoadFunction outside the cases below, and that null is still
            // passed to sendMessage.
            packMes pk = null;
            switch (e.LoadFunction)
            {
                case UAVLoadFunction.SEND_POOL_DEVICE_INFO://0x5555
                    {
                        // Built from the destination node alone, without LoadData. Convert.ToByte
                        // on the enum throws OverflowException for a node value above 255, and
                        // nothing in SendPacket catches it.
                        SendPoolDeviceInfo pa = new SendPoolDeviceInfo(Convert.ToByte(e.DestinationNode));
                        pk = new packMes(pa.pack());
                    }
                    break;
                case UAVLoadFunction.SEND_RESP_YMODEM_1PCS://0x5562
                    {
                        // The length byte comes from LoadData.Length, so a chunk must hold at most
                        // 255 bytes: a 128-byte chunk gives 0x80, while a 1024-byte chunk throws
                        // OverflowException.
                        Ymodem1psc pa = new Ymodem1psc(Convert.ToByte(e.DestinationNode), Convert.ToByte(e.LoadData.Length), e.LoadData);
                        pk = new packMes(pa.pack());
                    }
                    break;
                case UAVLoadFunction.SEND_YMODEM_5PCS_0://0x5563
                    {
                        // The five 5PCS cases repeat this pattern, each with the message class
                        // that matches its load function.
                        Ymodem5psc0 pa = new Ymodem5psc0(Convert.ToByte(e.DestinationNode), Convert.ToByte(e.LoadData.Length), e.LoadData);
                        pk = new packMes(pa.pack());
                    }
                    break;
                case UAVLoadFunction.SEND_YMODEM_5PCS_1://0x5564
                    {
                        Ymodem5psc1 pa = new Ymodem5psc1(Convert.ToByte(e.DestinationNode), Convert.ToByte(e.LoadData.Length), e.LoadData);
                        pk = new packMes(pa.pack());
                    }
                    break;
                case UAVLoadFunction.SEND_YMODEM_5PCS_2://0x5565
                    {
                        Ymodem5psc2 pa = new Ymodem5psc2(Convert.ToByte(e.DestinationNode), Convert.ToByte(e.LoadData.Length), e.LoadData);
                        pk = new packMes(pa.pack());
                    }
                    break;
                case UAVLoadFunction.SEND_YMODEM_5PCS_3://0x5566
                    {
                        Ymodem5psc3 pa = new Ymodem5psc3(Convert.ToByte(e.DestinationNode), Convert.ToByte(e.LoadData.Length), e.LoadData);
                        pk = new packMes(pa.pack());
                    }
                    break;
                case UAVLoadFunction.SEND_YMODEM_5PCS_4://0x5567
                    {
                        Ymodem5psc4 pa = new Ymodem5psc4(Convert.ToByte(e.DestinationNode), Convert.ToByte(e.LoadData.Length), e.LoadData);
                        pk = new packMes(pa.pack());
                    }
                    break;
                default:
                    break;
            }
            // The packet is sent without taking lockHelper.
            outStream.sendMessage(pk);
        }


        /// <summary>
        /// Only "disconnected" has an effect; the listed connection and assistant events are
        /// ignored, as is any other type.
        /// </summary>
        public void onDroneEventListener(object client, DroneEventsType e)
        {
            switch (e.Type)
            {
                case "connecting":
                case "connected":
                case "quarofen_assistant_apu1":
                case "quarofen_assistant_apu2":
                case "quarofen_assistant_apu_channel":
                case "quarofen_assistant_imu":
                    {

                    }
                    break;
                case "disconnected":
                    {
                        // Disposing the upgrader and clearing the field on disconnect means a
                        // later enable request builds a fresh upgrader.
                        lock (lockHelper)
                        {
                            if (upgrade != null)
                            {
                                upgrade.Dispose();
                                upgrade = null;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void onMessageReceived(PhysicalInterface.Message.Messages message)
        {
            // `as` yields null for a message of another class, and the next line then throws
            // NullReferenceException.
            QuarofenMessages mes = message as QuarofenMessages;
            // The frame type is the low byte of frmctrl; the switch below uses it to choose
            // between data and cmd frames.
            int frametype = (mes.frmctrl & 0xff);
            // The load function is the 16-bit value of the two bytes: MSB 0x55 and LSB 0x62 give
            // 0x5500 + 0x62 = 0x5562.
            int loadfunction = ((mes.uAFN_MSB << 8) & 0xFF00) + (mes.uAFN_LSB & 0xff);
            UAVReceivedPacketEventArgs e = new UAVReceivedPacketEventArgs();

            // PacketType takes frmctrl without a mask, while the switch below uses only its low
            // byte.
            e.PacketType = (UAVPacketType)mes.frmctrl;
            // The enum casts accept any number, so a node or load function with no named member is
            // passed on as a raw value.
            e.DestinationNode = (UAVUpToolNode)mes.DstNode;
            e.SourceNode = (UAVUpToolNode)mes.SrcNode;
            e.LoadFunction = (UAVLoadFunction)loadfunction;




            #region Falsh
            // Only data and cmd frames reach the upgrader; any other frame type returns here. A
            // load function not listed under its frame type is still passed on, but with LoadData
            // left unset.
            switch ((QuarofenMessageUtil.QuarofenMessageType)frametype)
            {
                case QuarofenMessageUtil.QuarofenMessageType.data://反馈0
                    {
                        switch ((QuarofenMessageUtil.QuarofenDataAction)loadfunction)
                        {
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS:
                                {
                                    // Each direct cast requires the message to be of the class
                                    // that matches its load function; otherwise
                                    // InvalidCastException leaves this method.
                                    Ymodem1psc mesx = (Ymodem1psc)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_0:
                                {
                                    Ymodem5psc0 mesx = (Ymodem5psc0)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_1:
                                {
                                    Ymodem5psc1 mesx = (Ymodem5psc1)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_2:
                                {
                                    Ymodem5psc2 mesx = (Ymodem5psc2)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_3:
                                {
                                    Ymodem5psc3 mesx = (Ymodem5psc3)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_4:
                                {
                                    Ymodem5psc4 mesx = (Ymodem5psc4)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                            case QuarofenMessageUtil.QuarofenDataAction.RESP_POOL_DEVICE_INFO:
                                {
                                    // A device-info reply hands its payload to the upgrader in the
                                    // same way as a YModem chunk.
                                    RespPoolDeviceInfo mesx = (RespPoolDeviceInfo)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;
                        }
                    }
                    break;
                case QuarofenMessageUtil.QuarofenMessageType.cmd://推送
                    {
                        switch ((QuarofenMessageUtil.QuarofenDataAction)loadfunction)
                        {
                            // For cmd frames, only this YModem load function has its payload
                            // copied.
                            case QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS:
                                {
                                    Ymodem1psc mesx = (Ymodem1psc)mes;
                                    e.LoadData = mesx.payload;
                                }
                                break;

                        }
                    }
                    break;
                default: return;
            }
            #endregion

            // upgrade is null when upgrading was never started or was closed. It is read once
            // under the lock, and the call runs outside it: a YModem reply sends the next block
            // from inside the call, and holding the lock that long would keep a cancel waiting.
            IUpgrade current;
            lock (lockHelper) { current = this.upgrade; }
            if (current != null)
                current.ReceivedPacket(this, e);

        }

        public void executeAsyncAction(ProxyAction action)
        {
            try
            {
                // The empty catch below swallows every exception from this block, such as a wrong
                // type in getData(), so a malformed action simply has no effect.
                ProxyActionType.Type type = action.getType();
                switch (type)
                {
                    case ProxyActionType.Type.ACTION_UPDATA_ALLCONTROL:
                        {
                            // getData()[0] must be a boxed bool: true creates the upgrader, and
                            // false disposes it.
                            bool enable = (bool)action.getData()[0];
                            if (enable == true)
                            {

                                #region 开启！！
                                lock (lockHelper)
                                {
                                    // A second enable while an upgrader exists does nothing, so
                                    // observers are registered only once.
                                    if (this.upgrade == null)
                                    {
                                        this.upgrade = new Upgrade();
                                        // The same object goes in through both addStateNotify and
                                        // addAction; the callbacks above and SendPacket are its
                                        // methods.
                                        this.upgrade.addStateNotify(this);
                                        this.upgrade.addAction(this);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                #region 关闭
                                lock (lockHelper)
                                {
                                    if (this.upgrade != null)
                                    {
                                        this.upgrade.Dispose();
                                        this.upgrade = null;
                                    }
                                }
                                #endregion
                            }
                        }
                        break;
                    case ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL:
                        {
                            bool mark = (bool)action.getData()[0];
                            // These actions use the upgrader under the lock, without a null
                            // check; if it is missing, the resulting exception is swallowed by the
                            // empty catch below.
                            lock (lockHelper) { this.upgrade.ProcessControl(mark); }
                        }
                        break;
                    case ProxyActionType.Type.ACTION_UPDATA_DEVNUM:
                        {
                            // Unboxing to int needs a boxed int exactly; a boxed long or short
                            // fails here and the exception is swallowed.
                            int num = (int)action.getData()[0];
                            lock (lockHelper) { this.upgrade.setUpgradeDevNum(num); }
                        }
                        break;
                    case ProxyActionType.Type.ACTION_UPDATA_SELECTVERSION:
                        {
                            // Unboxing to byte needs a boxed byte: a boxed int 1 throws
                            // InvalidCastException, which the catch swallows, so the version is
                            // never set.
                            byte node = (byte)action.getData()[0];
                            // `as string` gives null for an item that is not a string instead of
                            // throwing, and that null goes on to SetSelectVersion.
                            string version = action.getData()[1] as string;
                            lock (lockHelper) { this.upgrade.SetSelectVersion((UAVUpToolNode)node, version); }
                        }
                        break;
                    case ProxyActionType.Type.ACTION_UPDATA_FILE_UPDATE:
                        {
                            // This action reads no data from the request.
                            lock (lockHelper) { this.upgrade.FileUpdate(); }
                        }
                        break;
                    case ProxyActionType.Type.ACTION_UPDATA_DISPOSE:
                        {
                            // The field is cleared as on the "off" request, so a later "on"
                            // request creates a new upgrader.
                            lock (lockHelper)
                            {
                                if (this.upgrade != null)
                                {
                                    this.upgrade.Dispose();
                                    this.upgrade = null;
                                }
                            }
                        }
                        break;
                    default:
                        {
                            // Unknown action types return without touching the upgrader.
                            return;
                        }

                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
