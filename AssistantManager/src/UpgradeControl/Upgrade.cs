/*
 * Runs a background worker that polls every device in a shared list, tracks which devices are
 * online, decides when an upgrade may start and flashes firmware over YModem. Device-info replies
 * arriving through ReceivedPacket fill in each entry's ID and version and start folder reads for
 * version lists and firmware, whose callbacks set the per-device ready flags. The worker loop
 * started in the constructor polls, recomputes the allow/deny state from those flags and, after
 * ProcessControl(true), flashes the online devices one at a time. YModem output is cut into
 * packets of at most 255 bytes addressed to the device being flashed, and every state change is
 * reported through the inherited SendPacket, StatusChange and similar members.
 */
using AssistantManager.DIMControl;
using AssistantManager.UAVDevice;
using AssistantManager.UpgradeControl.Interface;
using AssistantManager.UpgradeControl.InterfaceDate;
using AssistantManager.YModemControl;
using System;
using System.Text;
using System.Threading;

namespace AssistantManager.UpgradeControl
{
    /// <summary>
    /// Shared state lives in DeviceInfoListInstance and a few flags; the worker thread reads the
    /// flags while callers and YModem or folder-read callbacks set them, with no lock around any of
    /// them.
    /// </summary>
    public class Upgrade : IUpgrade
    {
        /// <summary>
        /// Number of polling passes without a device-info reply after which a device is marked
        /// offline; it is public and static, so changing it affects every instance.
        /// </summary>
        public static int CommRetryTime = 15;
        /// <summary>
        /// Static and shared by every instance and every node: DeviceIdConvert sets it from some
        /// device codes and reads it only for the IMU node, so an IMU reporting any other code
        /// inherits whatever value was set last.
        /// </summary>
        public static int IMU_type = 0;

        /// <summary>
        /// One entry per known device node; most methods call Find on it and use the result
        /// directly, so an entry for NODE_ID_FCS is expected to exist.
        /// </summary>
        public DeviceInfoList DeviceInfoListInstance = new DeviceInfoList();

        /// <summary>
        /// Its SendBytes output is wrapped into device packets, and device replies are passed back
        /// to it through ReceiveBytes.
        /// </summary>
        private YModem YModemInstance = new YModem();
        private Thread UpgradeThread;
        /// <summary>
        /// Node currently being flashed; it addresses every YModem packet and tags YModem status
        /// and progress events, so it must be set before a transfer starts.
        /// </summary>
        private UAVUpToolNode CurrentDeviceNode;

        /// <summary>
        /// Last result of IsUpgradeReady, kept so AllowUpgrade or NotAllowUpgrade is raised only
        /// when the result changes.
        /// </summary>
        private bool CanUpgrade;
        /// <summary>
        /// Set by ProcessControl(true) and cleared by the worker only after a whole upgrade run
        /// ends.
        /// </summary>
        private bool UpgradeCommand;
        /// <summary>
        /// Set by ProcessControl(false); checked between devices and while waiting for a transfer,
        /// and cleared when an upgrade run starts or ends.
        /// </summary>
        private bool CannelCommand;
        /// <summary>
        /// Set by the YModem status handler on finish or cancel; it releases the polling wait in
        /// WaitUploadFirmware.
        /// </summary>
        private bool UpdateFinish;

        /// <summary>
        /// When false the worker loop skips polling, status updates and upgrades, but keeps
        /// looping.
        /// </summary>
        private bool onoff = true;
        private int upgradeDevNum;

        /// <summary>
        /// The handlers are attached before the thread starts so no YModem event is missed. Polling
        /// starts as soon as the object is built; a new Thread is a foreground thread by default,
        /// so it keeps running until Dispose aborts it.
        /// </summary>
        public Upgrade()
        {
            YModemInstance.StatusChange += YModemInstance_StatusChange;
            YModemInstance.SendBytes += YModemInstance_SendBytes;
            YModemInstance.ProgressUpdate += YModemInstance_ProgressUpdate;

            UpgradeThread = new Thread(UpgradeProcess);
            UpgradeThread.Start();
        }

        public override void setUpgradeSwitch(bool Args)
        {
            this.onoff = Args;
        }

        public override void setUpgradeDevNum(int Args)
        {
            upgradeDevNum = Args;
        }

        /// <summary>
        /// The worker thread is stopped before the YModem instance is disposed so the loop cannot
        /// reach a disposed transfer object. A second call finds both fields null and does nothing.
        /// </summary>
        public override void Dispose()
        {
            if (UpgradeThread != null)
            {
                UpgradeThread.Abort();
                UpgradeThread = null;
            }

            if (YModemInstance != null)
            {
                YModemInstance.Dispose();
                YModemInstance = null;
            }
        }

        /// <summary>
        /// Handles two kinds of reply. Device-info replies mark a device online and refresh its
        /// identity; YModem replies go straight to the transfer engine.
        /// </summary>
        public override void ReceivedPacket(object sender, UAVReceivedPacketEventArgs e)
        {
            DeviceInfo Info = null;
            switch (e.LoadFunction)
            {
                case UAVLoadFunction.RESP_POOL_DEVICE_INFO:
                    Info = DeviceInfoListInstance.Find(e.SourceNode);
                    // The payload needs at least 7 bytes: byte 0 is the device code, bytes 1 to 3
                    // the hardware version and bytes 4 to 6 the software version. Shorter payloads
                    // and unknown nodes are ignored and do not reset the offline counter.
                    if (Info != null && e.LoadData.Length >= 7)
                    {
                        // For example code 0x20 from the FCS node with hardware bytes 2, 1, 0
                        // gives "Quarofen200_APU_C1.0". The ID is rebuilt on every reply, so a
                        // changed device code shows up at once.
                        Info.DeviceId = DeviceIdConvert(e.SourceNode, e.LoadData[0]) + "_" + HardwareVersionConvert(e.LoadData);
                        Info.DeviceVersion = SoftwareVersionConvert(e.LoadData);

                        // A counter at or above CommRetryTime means the device was offline, or has
                        // not answered since it was listed, so this reply is treated as it coming
                        // online. The counter is reset below, so this block runs once per
                        // reconnection.
                        if (Info.OfflineTime >= CommRetryTime)
                        {
                            DeviceOnlineWithCheck(Info.DeviceNode, Info.DeviceId, Info.DeviceVersion);

                            FirmwareStatusChangeWithCheck(Info.DeviceNode, FirmwareStatus.BeginRead);

                            Info.IsVersionReady = false;
                            Info.IsBindingReady = false;
                            Info.IsFirmwareReady = false;

                            // The version list depends on the FCS ID and its selected version as
                            // well as this device's own ID, so both are passed in. The result
                            // arrives in ReadVersionInstance_ReadVersionFinish.
                            ReadVersionFromFolder ReadVersionInstance = new ReadVersionFromFolder(Info.DeviceNode,
                                Info.DeviceId,
                                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).DeviceId,
                                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).SelectVersion);
                            ReadVersionInstance.ReadVersionFinish += ReadVersionInstance_ReadVersionFinish;
                            ReadVersionInstance.Start();

                            Info.IsOnline = true;
                        }

                        // IsUpdate is set after the device was flashed; the first reply after that
                        // reports the version the device now runs and clears the mark.
                        if (Info.IsUpdate == true)
                        {
                            Info.IsUpdate = false;
                            UpdateVersionWithCheck(Info.DeviceNode, Info.DeviceVersion);
                        }

                        // Resetting here is what keeps QueryDevice from counting the device toward
                        // going offline.
                        Info.OfflineTime = 0;
                    }
                    break;
                case UAVLoadFunction.SEND_RESP_YMODEM_1PCS:
                    YModemInstance.ReceiveBytes(e.LoadData);//收到YModem的响应就传给YModem模块处理
                    break;
            }
        }

        /// <summary>
        /// Only raises a flag; the worker thread acts on it during its next pass, and a cancel also
        /// interrupts a transfer that is in progress.
        /// </summary>
        public override void ProcessControl(bool Args)
        {
            if (Args == true)
            {
                UpgradeCommand = true;
            }
            else
            {
                CannelCommand = true;
            }
        }

        /// <summary>
        /// BeginRead is raised first so listeners can show a pending state before the firmware read
        /// finishes. The chosen version is stored before the read starts because the reader is
        /// built from SelectVersion.
        /// </summary>
        public override void SetSelectVersion(UAVUpToolNode DeviceNode, string SelectVersion)
        {
            FirmwareStatusChangeWithCheck(DeviceNode, FirmwareStatus.BeginRead);

            DeviceInfoListInstance.Find(DeviceNode).SelectVersion = SelectVersion;

            // The FCS path sets IsBindingReady only after starting the read and leaves
            // IsFirmwareReady as it was until the callback. Other nodes clear IsFirmwareReady
            // first, so IsUpgradeReady is false until the new firmware is loaded.
            if (DeviceNode == UAVUpToolNode.NODE_ID_FCS)
            {
                ReadFirmwareFromFolder ReadFirmwareInstance = new ReadFirmwareFromFolder(
                    DeviceNode,
                    DeviceInfoListInstance.Find(DeviceNode).DeviceId,
                    DeviceInfoListInstance.Find(DeviceNode).SelectVersion);
                ReadFirmwareInstance.ReadFirmwareFinish += ReadFirmwareInstance_ReadFirmwareFinish;
                ReadFirmwareInstance.Start();

                DeviceInfoListInstance.Find(DeviceNode).IsBindingReady = true;//就这一个没有binding
            }
            else
            {
                DeviceInfoListInstance.Find(DeviceNode).IsBindingReady = true;

                DeviceInfoListInstance.Find(DeviceNode).IsFirmwareReady = false;
                ReadFirmwareFromFolder ReadFirmwareInstance = new ReadFirmwareFromFolder(
                    DeviceNode,
                    DeviceInfoListInstance.Find(DeviceNode).DeviceId,
                    DeviceInfoListInstance.Find(DeviceNode).SelectVersion);
                ReadFirmwareInstance.ReadFirmwareFinish += ReadFirmwareInstance_ReadFirmwareFinish;
                ReadFirmwareInstance.Start();
            }

            // Every other device's version list is read using the FCS ID and selected version, so
            // changing the FCS selection restarts those reads. Devices that are offline are left
            // alone and get a read when they reconnect.
            if (DeviceNode == UAVUpToolNode.NODE_ID_FCS)
            {
                for (int i = 0; i < DeviceInfoListInstance.Count; i++)
                {
                    if (DeviceInfoListInstance[i].DeviceNode != UAVUpToolNode.NODE_ID_FCS && DeviceInfoListInstance[i].IsOnline == true)
                    {
                        DeviceInfoListInstance[i].IsVersionReady = false;

                        ReadVersionFromFolder ReadVersionInstance = new ReadVersionFromFolder(
                            DeviceInfoListInstance[i].DeviceNode,
                            DeviceInfoListInstance[i].DeviceId,
                            DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).DeviceId,
                            DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).SelectVersion);
                        ReadVersionInstance.ReadVersionFinish += ReadVersionInstance_ReadVersionFinish;
                        ReadVersionInstance.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads the version lists in the firmware folder for every online device.
        /// </summary>
        public override void FileUpdate()
        {
            for (int i = 0; i < DeviceInfoListInstance.Count; i++)
            {
                if (DeviceInfoListInstance[i].IsOnline == true)
                {
                    // IsVersionReady is cleared before the read starts so IsUpgradeReady returns
                    // false until the fresh list arrives.
                    FirmwareStatusChangeWithCheck(DeviceInfoListInstance[i].DeviceNode, FirmwareStatus.BeginRead);
                    DeviceInfoListInstance[i].IsVersionReady = false;

                    ReadVersionFromFolder ReadVersionInstance = new ReadVersionFromFolder(
                        DeviceInfoListInstance[i].DeviceNode,
                        DeviceInfoListInstance[i].DeviceId,
                        DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).DeviceId,
                        DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).SelectVersion);
                    ReadVersionInstance.ReadVersionFinish += ReadVersionInstance_ReadVersionFinish;
                    ReadVersionInstance.Start();
                }
            }
        }

        /// <summary>
        /// Only SendFinish and SendCannel end the wait in WaitUploadFirmware. Timeouts and errors
        /// are only forwarded, so the wait continues until one of those two statuses or a cancel
        /// command.
        /// </summary>
        private void YModemInstance_StatusChange(object sender, AssistantManager.YModemControl.StatusChangeEventArgs e)
        {
            switch (e.CurrentStatus)
            {
                case TransferStatus.SendFinish:
                    UpdateFinish = true;
                    break;
                case TransferStatus.SendCannel:
                    UpdateFinish = true;
                    break;
                case TransferStatus.SendStart:
                    break;
                case TransferStatus.Connecting:
                    break;
                case TransferStatus.Connected:
                    break;
                case TransferStatus.ConnectTimeout:
                    break;
                case TransferStatus.SendingName:
                    break;
                case TransferStatus.SendingData:
                    break;
                case TransferStatus.SendTimeout:
                    break;
                case TransferStatus.SendError:
                    break;
                case TransferStatus.NameNone:
                    break;
                case TransferStatus.NameTooMuch:
                    break;
                case TransferStatus.NameUnavailable:
                    break;
                case TransferStatus.DataNone:
                    break;
                case TransferStatus.DataTooMuch:
                    break;
            }

            // Every status, including the ones that change nothing here, is forwarded tagged with
            // the node being flashed.
            YModemUpdateWithCheck(CurrentDeviceNode, e.CurrentStatus);
        }

        /// <summary>
        /// The percentage comes from the YModem engine unchanged; only the node is added.
        /// </summary>
        private void YModemInstance_ProgressUpdate(object sender, AssistantManager.YModemControl.ProgressUpdateEventArgs e)
        {
            ProgressUpdateWithCheck(CurrentDeviceNode, e.Percent);
        }

        /// <summary>
        /// Wraps the fields into a UAVSendPacketEventArgs and passes it to SendPacket with this
        /// object as sender; every outgoing packet in this class goes through here.
        /// </summary>
        private void sendPacket(UAVPacketType PacketType, UAVUpToolNode DestinationNode, UAVUpToolNode SourceNode, UAVLoadFunction LoadFunction, byte[] LoadData)
        {
            UAVSendPacketEventArgs e = new UAVSendPacketEventArgs();
            e.PacketType = PacketType;
            e.DestinationNode = DestinationNode;
            e.SourceNode = SourceNode;
            e.LoadFunction = LoadFunction;
            e.LoadData = LoadData;
            SendPacket(this, e);
        }

        /// <summary>
        /// Splits one YModem block into device packets of at most 255 bytes and sends them in
        /// order, each followed by a 20 ms pause on the calling thread.
        /// </summary>
        void YModemInstance_SendBytes(object sender, SendBytesEventArgs e)
        {
            int i = 0;
            int RemainingLength = e.Data.Length;
            UAVLoadFunction LoadFunction = UAVLoadFunction.SEND_RESP_YMODEM_1PCS;//5个一组，这个一组不够5个还是叫这个功能

            // A block of up to 255 bytes, exactly 255 included, goes as a single
            // SEND_RESP_YMODEM_1PCS packet.
            if (RemainingLength <= 255)
            {
                sendPacket(UAVPacketType.Data, CurrentDeviceNode, UAVUpToolNode.NODE_ID_GCS, LoadFunction, e.Data);
                Thread.Sleep(20);//单包情况下需要留够时间去索取下一个包
                return;
            }

            // Longer blocks go as 255-byte slices plus a shorter tail. For 1029 bytes that is 255,
            // 255, 255, 255 and 9 bytes sent as 5PCS_0 to 5PCS_4; for 510 bytes it is two full
            // slices and no empty tail, because the loop stops when the remainder reaches zero.
            do
            {
                byte[] LoadData;
                if (RemainingLength >= 255)
                {
                    LoadData = new byte[255];
                    for (int j = 0; j < 255; j++)
                    {
                        LoadData[j] = e.Data[i + j];
                    }
                    i += 255;
                    RemainingLength -= 255;
                }
                else
                {
                    LoadData = new byte[RemainingLength];
                    for (int j = 0; j < RemainingLength; j++)
                    {
                        LoadData[j] = e.Data[i + j];
                    }
                    i += RemainingLength;
                    RemainingLength -= RemainingLength;
                }
                // The function advances one step per slice. Once it reaches 5PCS_4 no case
                // matches, so any further slice is also sent as 5PCS_4.
                switch (LoadFunction)
                {
                    case UAVLoadFunction.SEND_RESP_YMODEM_1PCS:
                        LoadFunction = UAVLoadFunction.SEND_YMODEM_5PCS_0;
                        break;
                    case UAVLoadFunction.SEND_YMODEM_5PCS_0:
                        LoadFunction = UAVLoadFunction.SEND_YMODEM_5PCS_1;
                        break;
                    case UAVLoadFunction.SEND_YMODEM_5PCS_1:
                        LoadFunction = UAVLoadFunction.SEND_YMODEM_5PCS_2;
                        break;
                    case UAVLoadFunction.SEND_YMODEM_5PCS_2:
                        LoadFunction = UAVLoadFunction.SEND_YMODEM_5PCS_3;
                        break;
                    case UAVLoadFunction.SEND_YMODEM_5PCS_3:
                        LoadFunction = UAVLoadFunction.SEND_YMODEM_5PCS_4;
                        break;
                }
                sendPacket(UAVPacketType.Data, CurrentDeviceNode, UAVUpToolNode.NODE_ID_GCS, LoadFunction, LoadData);
                Thread.Sleep(20);
            } while (RemainingLength != 0);
        }

        /// <summary>
        /// Runs when a firmware read ends and stores its result in the device's entry, which
        /// IsUpgradeReady checks.
        /// </summary>
        private void ReadFirmwareInstance_ReadFirmwareFinish(object sender, ReadFirmwareFinishEventArgs e)
        {
            if (e.IsFirmwareReady)
            {
                DeviceInfoListInstance.Find(e.DeviceNode).FirmwareName = e.FirmwareName;
                DeviceInfoListInstance.Find(e.DeviceNode).FirmwareData = e.FirmwareData;
                DeviceInfoListInstance.Find(e.DeviceNode).IsFirmwareReady = e.IsFirmwareReady;

                // Only the FCS passes the firmware note along with EndRead; other nodes get the
                // overload without one.
                if (e.DeviceNode == UAVUpToolNode.NODE_ID_FCS)
                {
                    FirmwareStatusChangeWithCheck(e.DeviceNode, FirmwareStatus.EndRead, e.FirmwareNote);
                }
                else
                {
                    FirmwareStatusChangeWithCheck(e.DeviceNode, FirmwareStatus.EndRead);
                }
            }
            else
            {
                // On failure the name and data are emptied rather than kept, so stale firmware
                // from an earlier selection cannot be flashed.
                DeviceInfoListInstance.Find(e.DeviceNode).FirmwareName = "";
                DeviceInfoListInstance.Find(e.DeviceNode).FirmwareData = new byte[0];
                DeviceInfoListInstance.Find(e.DeviceNode).IsFirmwareReady = e.IsFirmwareReady;

                FirmwareStatusChangeWithCheck(e.DeviceNode, FirmwareStatus.ReadTimeout);
            }
        }

        /// <summary>
        /// Stores the version list and tells listeners. On failure it publishes an empty list and
        /// ReadTimeout, waits 500 ms on the callback's thread and starts another read with itself
        /// as the handler, so it retries until a read succeeds.
        /// </summary>
        private void ReadVersionInstance_ReadVersionFinish(object sender, ReadVersionFinishEventArgs e)
        {
            if (e.IsVersionReady)
            {
                DeviceInfoListInstance.Find(e.DeviceNode).VersionList = e.VersionList;
                DeviceInfoListInstance.Find(e.DeviceNode).IsVersionReady = e.IsVersionReady;

                VersionUpdateWithCheck(e.DeviceNode, e.VersionList);
            }
            else
            {
                DeviceInfoListInstance.Find(e.DeviceNode).VersionList = new string[0];
                DeviceInfoListInstance.Find(e.DeviceNode).IsVersionReady = e.IsVersionReady;

                VersionUpdateWithCheck(e.DeviceNode, new string[0]);
                FirmwareStatusChangeWithCheck(e.DeviceNode, FirmwareStatus.ReadTimeout);
                // Any exception raised while starting the retry, for example a failed Find, is
                // swallowed, which ends the retry chain for that device.
                try
                {
                    Thread.Sleep(500);
                    //版本列表获取不到等待后再次获取
                    DeviceInfoListInstance.Find(e.DeviceNode).IsVersionReady = false;

                    ReadVersionFromFolder ReadVersionInstance = new ReadVersionFromFolder(
                        DeviceInfoListInstance.Find(e.DeviceNode).DeviceNode,
                        DeviceInfoListInstance.Find(e.DeviceNode).DeviceId,
                        DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).DeviceId,
                        DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).SelectVersion);
                    ReadVersionInstance.ReadVersionFinish += ReadVersionInstance_ReadVersionFinish;
                    ReadVersionInstance.Start();
                }
                catch
                {
                }

            }
        }

        /// <summary>
        /// Stores the binding and type lists that IsUpgradeReady compares for the FCS, then reads
        /// the firmware. On failure both lists are emptied and ReadTimeout is reported without a
        /// firmware read.
        /// </summary>
        private void ReadBindingInstance_ReadBindingFinish(object sender, ReadBindingFinishEventArgs e)
        {
            if (e.IsBindingReady)
            {
                DeviceInfoListInstance.Find(e.DeviceNode).BindingList = e.BindingList;
                DeviceInfoListInstance.Find(e.DeviceNode).IsBindingReady = e.IsBindingReady;
                DeviceInfoListInstance.Find(e.DeviceNode).TypeList = e.TypeList;

                ReadFirmwareFromFolder ReadFirmwareInstance = new ReadFirmwareFromFolder(
                    e.DeviceNode,
                    DeviceInfoListInstance.Find(e.DeviceNode).DeviceId,
                    DeviceInfoListInstance.Find(e.DeviceNode).SelectVersion);
                ReadFirmwareInstance.ReadFirmwareFinish += ReadFirmwareInstance_ReadFirmwareFinish;
                ReadFirmwareInstance.Start();
            }
            else
            {
                DeviceInfoListInstance.Find(e.DeviceNode).BindingList = new string[0];
                DeviceInfoListInstance.Find(e.DeviceNode).IsBindingReady = e.IsBindingReady;
                DeviceInfoListInstance.Find(e.DeviceNode).TypeList = new string[0];

                FirmwareStatusChangeWithCheck(e.DeviceNode, FirmwareStatus.ReadTimeout);
            }
        }

        /// <summary>
        /// Each pass polls every device, refreshes the allow/deny state and, if requested, runs a
        /// whole upgrade; the loop has no exit and ends only when Dispose aborts the thread.
        /// </summary>
        private void UpgradeProcess()
        {
            for (; ; )
            {
                if (onoff == true)
                {
                    QueryDevice();
                    UpdateUpgradeStatus();
                    ProcessDeviceUpdate();
                }
            }
        }

        /// <summary>
        /// One pass sends a device-info request to each entry with a 100 ms pause after each, so
        /// with N entries a pass takes at least N × 100 ms and a silent device goes offline after
        /// 15 passes by default.
        /// </summary>
        private void QueryDevice()
        {
            for (int i = 0; i < DeviceInfoListInstance.Count; i++)
            {
                // The guard stops the counter at int.MaxValue instead of letting it wrap to a
                // negative number.
                if (DeviceInfoListInstance[i].OfflineTime < int.MaxValue)
                {
                    DeviceInfoListInstance[i].OfflineTime++;
                }

                // The equality test raises DeviceOffline once, on the pass the counter reaches the
                // limit; later passes go beyond it and stay silent.
                if (DeviceInfoListInstance[i].OfflineTime == CommRetryTime)
                {
                    DeviceInfoListInstance[i].IsOnline = false;
                    DeviceOfflineWithCheck(DeviceInfoListInstance[i].DeviceNode);
                }

                // Offline devices are still polled, so their reply can bring them back online
                // through ReceivedPacket.
                sendPacket(UAVPacketType.Command, DeviceInfoListInstance[i].DeviceNode, UAVUpToolNode.NODE_ID_GCS,
                    UAVLoadFunction.SEND_POOL_DEVICE_INFO, new byte[0]);

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// CanUpgrade starts false, so nothing is raised until the first pass on which
        /// IsUpgradeReady returns true.
        /// </summary>
        private void UpdateUpgradeStatus()
        {
            if (IsUpgradeReady() != CanUpgrade)
            {
                CanUpgrade = IsUpgradeReady();
                if (CanUpgrade == true)
                {
                    StatusChangeWithCheck(UpdateStatus.AllowUpgrade);
                }
                else
                {
                    StatusChangeWithCheck(UpdateStatus.NotAllowUpgrade);
                }
            }
        }

        /// <summary>
        /// Runs synchronously on the worker thread, so polling pauses for the whole upgrade and
        /// offline counters do not advance meanwhile.
        /// </summary>
        private void ProcessDeviceUpdate()
        {
            if (UpgradeCommand == true)
            {
                // With the FCS offline but the DGNS_A node online, only DGNS_A is flashed; in
                // every other case each online device is flashed in list order.
                if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).IsOnline == false && DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsOnline == true)
                {
                    // Clearing the cancel flag first means a cancel sent before the run started is
                    // ignored.
                    CannelCommand = false;

                    StatusChangeWithCheck(UpdateStatus.StartUpdate);
                    // In this branch only the DGNS_A entry is flashed, and only if it is online.
                    if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsOnline == true)
                    {
                        UpgradeOneDeviceFirmware(UAVUpToolNode.NODE_ID_DGNS_A);
                        DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsUpdate = true;
                    }

                    // The 2 s pause follows the flashing and comes before the final status is
                    // raised. A cancel that arrives during this pause still turns the result into
                    // CannelUpdate.
                    Thread.Sleep(2000);
                    if (CannelCommand == true)
                    {
                        CannelCommand = false;
                        StatusChangeWithCheck(UpdateStatus.CannelUpdate);
                    }
                    else
                    {
                        StatusChangeWithCheck(UpdateStatus.FinishUpdate);
                    }
                    // Cleared only at the end, so a second ProcessControl(true) sent during the
                    // run is absorbed by this one.
                    UpgradeCommand = false;
                }
                else
                {
                    CannelCommand = false;

                    StatusChangeWithCheck(UpdateStatus.StartUpdate);
                    // After a cancel the loop stops before the next device, and the device whose
                    // transfer was cancelled is still marked IsUpdate.
                    for (int i = 0; i < DeviceInfoListInstance.Count; i++)
                    {
                        if (DeviceInfoListInstance[i].IsOnline == true)
                        {
                            UpgradeOneDeviceFirmware(DeviceInfoListInstance[i].DeviceNode);
                            DeviceInfoListInstance[i].IsUpdate = true;
                        }

                        if (CannelCommand == true)
                        {
                            break;
                        }
                    }

                    Thread.Sleep(2000);
                    if (CannelCommand == true)
                    {
                        CannelCommand = false;
                        StatusChangeWithCheck(UpdateStatus.CannelUpdate);
                    }
                    else
                    {
                        StatusChangeWithCheck(UpdateStatus.FinishUpdate);
                    }

                    UpgradeCommand = false;
                }
            }
        }

        /// <summary>
        /// The target node is set before anything else because YModem bytes and status events are
        /// routed by CurrentDeviceNode. The file is handed to the YModem engine first, then the
        /// device is told to enter IAP mode, then this thread blocks until the transfer ends.
        /// </summary>
        private void UpgradeOneDeviceFirmware(UAVUpToolNode DeviceNode)
        {
            CurrentDeviceNode = DeviceNode;
            YModemInstance.SendFile(DeviceInfoListInstance.Find(DeviceNode).FirmwareData,
                DeviceInfoListInstance.Find(DeviceNode).FirmwareName);
            EnterIAPMode();
            WaitUploadFirmware();
        }

        /// <summary>
        /// Waits 1 s before sending "IAP update", encoded as GB2312 text, as a one-packet YModem
        /// payload. UpdateFinish is cleared just before that packet, so only a finish or cancel
        /// status raised afterwards ends the wait.
        /// </summary>
        private void EnterIAPMode()
        {
            Thread.Sleep(1000);
            UpdateFinish = false;
            byte[] Data = Encoding.GetEncoding("GB2312").GetBytes("IAP update");
            sendPacket(UAVPacketType.Data, CurrentDeviceNode, UAVUpToolNode.NODE_ID_GCS, UAVLoadFunction.SEND_RESP_YMODEM_1PCS, Data);
        }

        /// <summary>
        /// Polls every 100 ms. A cancel asks the YModem engine to cancel and leaves at once without
        /// waiting for SendCannel.
        /// </summary>
        private void WaitUploadFirmware()
        {
            while (UpdateFinish == false)
            {
                if (CannelCommand == true)
                {
                    YModemInstance.SendCannel();
                    break;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// This helper and the ones that follow each copy their arguments into a new event-args
        /// object and pass it to the matching inherited member with this object as sender.
        /// </summary>
        private void DeviceOnlineWithCheck(UAVUpToolNode DeviceNode, string DeviceId, string DeviceVersion)
        {
            DeviceOnlineEventArgs DeviceOnlineInstance = new DeviceOnlineEventArgs();
            DeviceOnlineInstance.DeviceNode = DeviceNode;
            DeviceOnlineInstance.DeviceId = DeviceId;
            DeviceOnlineInstance.DeviceVersion = DeviceVersion;
            DeviceOnline(this, DeviceOnlineInstance);
        }

        private void DeviceOfflineWithCheck(UAVUpToolNode DeviceNode)
        {
            DeviceOfflineEventArgs DeviceOfflineInstance = new DeviceOfflineEventArgs();
            DeviceOfflineInstance.DeviceNode = DeviceNode;
            DeviceOffline(this, DeviceOfflineInstance);
        }

        private void StatusChangeWithCheck(UpdateStatus Value)
        {
            AssistantManager.UpgradeControl.InterfaceDate.StatusChangeEventArgs StatusChangeInstance = new AssistantManager.UpgradeControl.InterfaceDate.StatusChangeEventArgs();
            StatusChangeInstance.CurrentState = Value;
            StatusChange(this, StatusChangeInstance);
        }

        private void YModemUpdateWithCheck(UAVUpToolNode DeviceNode, TransferStatus Value)
        {
            YModemUpdateEventArgs YModemUpdateInstance = new YModemUpdateEventArgs();
            YModemUpdateInstance.DeviceNode = DeviceNode;
            YModemUpdateInstance.CurrentStatus = Value;
            YModemUpdate(this, YModemUpdateInstance);
        }

        private void ProgressUpdateWithCheck(UAVUpToolNode DeviceNode, int Value)
        {
            AssistantManager.UpgradeControl.InterfaceDate.ProgressUpdateEventArgs ProgressUpdateInstance = new AssistantManager.UpgradeControl.InterfaceDate.ProgressUpdateEventArgs();
            ProgressUpdateInstance.DeviceNode = DeviceNode;
            ProgressUpdateInstance.Percent = Value;
            ProgressUpdate(this, ProgressUpdateInstance);
        }

        /// <summary>
        /// The result is Series_TypeId, for example code 0x31 on the IMU node gives
        /// "Quarofen300H_AHRS". The GNSS-type nodes listed in the last switch return the type alone.
        /// An unmatched code or node leaves "Unknown" in that part.
        /// </summary>
        private static string DeviceIdConvert(UAVUpToolNode DeviceNode, int DeviceCode)
        {
            string TypeId = "Unknown";
            string Series = "Unknown";

            switch (DeviceCode)
            {
                case 0x00:
                    Series = "FM";
                    break;
                case 0x10:
                    Series = "Quarofen100";
                    break;

                case 0x20:
                    Series = "Quarofen200";
                    // Only codes 0x20, 0x31 and 0x33 change IMU_type, and it is set here before
                    // the node switch reads it, so those codes decide the IMU label in the same
                    // call.
                    IMU_type = 0;
                    break;
                case 0x30:
                    Series = "Quarofen300";
                    break;
                case 0x31:
                    Series = "Quarofen300H";
                    IMU_type = 1;
                    break;
                case 0x32:
                    Series = "Quarofen300H-E";
                    break;
                case 0x33:
                    Series = "Quarofen300H";
                    IMU_type = 1;
                    break;
                case 0x50:
                    Series = "Quarofen500";
                    break;
            }

            switch (DeviceNode)
            {
                case UAVUpToolNode.NODE_ID_FCS:
                    TypeId = "APU";
                    break;
                case UAVUpToolNode.NODE_ID_GPS:
                    TypeId = "GNS";
                    break;
                case UAVUpToolNode.NODE_ID_IMU:
                    if (IMU_type == 1)
                    {
                        TypeId = "AHRS";
                    }
                    else
                    {
                        TypeId = "IMU";
                    }
                    break;
                case UAVUpToolNode.NODE_ID_LED:
                    TypeId = "05";
                    break;
                case UAVUpToolNode.NODE_ID_MAGAL:
                    TypeId = "06";
                    break;
                case UAVUpToolNode.NODE_ID_DGPS:
                    TypeId = "DGNS-A";
                    break;
                case UAVUpToolNode.NODE_ID_DGPS_G:
                    TypeId = "DGNS-G";
                    break;
                case UAVUpToolNode.NODE_ID_DGPS_H:
                    TypeId = "DGNS-H";
                    break;
                case UAVUpToolNode.NODE_ID_DATALINK:
                    TypeId = "DATALINK";
                    break;
                case UAVUpToolNode.NODE_ID_OBAV:
                    TypeId = "11";
                    break;
                case UAVUpToolNode.NODE_ID_IMU_B:
                    TypeId = "IMU-B";
                    break;
                case UAVUpToolNode.NODE_ID_DGNS_A:
                    TypeId = "DGNS-A+";
                    break;
                case UAVUpToolNode.NODE_ID_FM_03_A:
                    TypeId = "03";
                    break;
                default:
                    TypeId = "Unknown";
                    break;
            }

            // For example code 0x10 on the GPS node returns just "GNS", while code 0x40 on the LED
            // node returns "Unknown_05".
            switch (DeviceNode)
            {
                case UAVUpToolNode.NODE_ID_GPS:
                case UAVUpToolNode.NODE_ID_DGPS:
                case UAVUpToolNode.NODE_ID_DGPS_G:
                case UAVUpToolNode.NODE_ID_DGPS_H:
                case UAVUpToolNode.NODE_ID_DGNS_A:
                    return TypeId;
                default:
                    return Series + "_" + TypeId;
            }
        }

        private void FirmwareStatusChangeWithCheck(UAVUpToolNode DeviceNode, FirmwareStatus CurrentStatus)
        {
            FirmwareStatusChangeEventArgs FirmwareStatusChangeInstance = new FirmwareStatusChangeEventArgs();
            FirmwareStatusChangeInstance.DeviceNode = DeviceNode;
            FirmwareStatusChangeInstance.CurrentStatus = CurrentStatus;
            FirmwareStatusChange(this, FirmwareStatusChangeInstance);
        }

        /// <summary>
        /// Same as the overload above, but also carries the note that
        /// ReadFirmwareInstance_ReadFirmwareFinish passes along for the FCS.
        /// </summary>
        private void FirmwareStatusChangeWithCheck(UAVUpToolNode DeviceNode, FirmwareStatus CurrentStatus, string DevNote)
        {
            FirmwareStatusChangeEventArgs FirmwareStatusChangeInstance = new FirmwareStatusChangeEventArgs();
            FirmwareStatusChangeInstance.DeviceNode = DeviceNode;
            FirmwareStatusChangeInstance.CurrentStatus = CurrentStatus;
            FirmwareStatusChangeInstance.DevNote = DevNote;
            FirmwareStatusChange(this, FirmwareStatusChangeInstance);
        }

        private void VersionUpdateWithCheck(UAVUpToolNode DeviceNode, string[] VersionList)
        {
            VersionUpdateEventArgs VersionUpdateInstance = new VersionUpdateEventArgs();
            VersionUpdateInstance.DeviceNode = DeviceNode;
            VersionUpdateInstance.VersionList = VersionList;
            VersionUpdate(this, VersionUpdateInstance);
        }

        private void UpdateVersionWithCheck(UAVUpToolNode DeviceNode, string DeviceVersion)
        {
            UpdateVersionEventArgs UpdateVersionInstance = new UpdateVersionEventArgs();
            UpdateVersionInstance.DeviceNode = DeviceNode;
            UpdateVersionInstance.DeviceVersion = DeviceVersion;
            UpdateVersion(this, UpdateVersionInstance);
        }

        private static string HardwareVersionConvert(byte[] Data)
        {
            // The first byte is turned into a letter counted from 'A'. For bytes 2, 1, 0 the
            // result is "C1.0", and the device ID becomes for example "Quarofen300H_AHRS_C1.0".
            return ((char)('A' + Data[1])).ToString() + Data[2].ToString() + "." + Data[3].ToString();
        }

        /// <summary>
        /// Bytes 4 to 6 are joined with dots and 255 is shown as "-", so bytes 2, 1, 255 give
        /// "2.1.-". A byte cannot exceed 255, so only whole 255 fields are replaced.
        /// </summary>
        private static string SoftwareVersionConvert(byte[] Data)
        {
            string SoftwareVersion = Data[4].ToString() + "." + Data[5].ToString() + "." + Data[6].ToString();
            return SoftwareVersion.Replace("255", "-");
        }

        /// <summary>
        /// Two rules apply. With none of FCS, DGPS_H and DGPS_G online, only DGNS_A is considered.
        /// Otherwise every online device must be fully loaded and every type the FCS lists must be
        /// online and bound.
        /// </summary>
        private bool IsUpgradeReady()
        {
            if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).IsOnline == false //判断是否有飞控在线
                && DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_H).IsOnline == false
                && DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_G).IsOnline == false
                )
            {
                // In this branch readiness depends only on DGNS_A being online with its version
                // list, binding and firmware loaded; other devices are not checked.
                if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsOnline == false)
                {
                    return false;
                }
                if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsVersionReady == false)
                {
                    return false;
                }
                if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsBindingReady == false)
                {
                    return false;
                }
                if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGNS_A).IsFirmwareReady == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }


            // Each of these three checks passes if any one of FCS, DGPS_H or DGPS_G has the flag
            // set, and they need not be the same device.
            if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).IsVersionReady == false &&
                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_H).IsVersionReady == false &&
                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_G).IsVersionReady == false)
            {
                return false;
            }
            if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).IsBindingReady == false &&
                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_H).IsBindingReady == false &&
                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_G).IsBindingReady == false)
            {
                return false;
            }
            if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).IsFirmwareReady == false &&
                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_H).IsFirmwareReady == false &&
                DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_DGPS_G).IsFirmwareReady == false)
            {
                return false;
            }

            // Offline devices are skipped, so a device that drops offline no longer blocks the
            // upgrade.
            for (int i = 0; i < DeviceInfoListInstance.Count; i++)
            {
                if (DeviceInfoListInstance.Find(DeviceInfoListInstance[i].DeviceNode).IsOnline == true)
                {
                    if (DeviceInfoListInstance.Find(DeviceInfoListInstance[i].DeviceNode).IsVersionReady == false)
                    {
                        return false;
                    }
                    if (DeviceInfoListInstance.Find(DeviceInfoListInstance[i].DeviceNode).IsBindingReady == false)
                    {
                        return false;
                    }
                    if (DeviceInfoListInstance.Find(DeviceInfoListInstance[i].DeviceNode).IsFirmwareReady == false)
                    {
                        return false;
                    }
                }
            }


            // Each type in the FCS type list must map to a listed device that is online and whose
            // full DeviceId, including the hardware suffix, appears in the FCS binding list. An
            // empty type list passes, and so does an empty binding list, because its loop never
            // runs.
            for (int i = 0; i < DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).TypeList.Length; i++)
            {
                DeviceInfo DevInfo = DeviceInfoListInstance.Find(TypeStringToDeviceNode(DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).TypeList[i]));
                if (DevInfo == null)
                {
                    return false;
                }

                if (DevInfo.IsOnline == false)
                {
                    return false;
                }

                // The loop breaks on the first match and fails only when the last entry is reached
                // without one.
                for (int j = 0; j < DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).BindingList.Length; j++)
                {
                    if (DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).BindingList[j] == DevInfo.DeviceId)
                    {
                        break;
                    }
                    else if (j == DeviceInfoListInstance.Find(UAVUpToolNode.NODE_ID_FCS).BindingList.Length - 1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Turns a type label from the FCS type list into a node, mirroring the TypeId labels set
        /// in DeviceIdConvert. "AHRS" and any unmatched label fall through to NODE_ID_GCS.
        /// </summary>
        private UAVUpToolNode TypeStringToDeviceNode(string TypeName)
        {
            switch (TypeName)
            {
                case "APU":
                    return UAVUpToolNode.NODE_ID_FCS;
                case "GNS":
                    return UAVUpToolNode.NODE_ID_GPS;
                case "IMU":
                    return UAVUpToolNode.NODE_ID_IMU;
                case "05":
                    return UAVUpToolNode.NODE_ID_LED;
                case "06":
                    return UAVUpToolNode.NODE_ID_MAGAL;
                case "DGNS-A":
                    return UAVUpToolNode.NODE_ID_DGPS;
                case "DGNS-G":
                    return UAVUpToolNode.NODE_ID_DGPS_G;
                case "DGNS-H":
                    return UAVUpToolNode.NODE_ID_DGPS_H;
                case "DATALINK":
                    return UAVUpToolNode.NODE_ID_DATALINK;
                case "11":
                    return UAVUpToolNode.NODE_ID_OBAV;
                case "IMU-B":
                    return UAVUpToolNode.NODE_ID_IMU_B;
                case "03":
                    return UAVUpToolNode.NODE_ID_FM_03_A;
                case "DGNS-A+":
                    return UAVUpToolNode.NODE_ID_DGNS_A;

            }

            // IsUpgradeReady then looks up NODE_ID_GCS; if the list has no such entry Find returns
            // null and the upgrade is refused.
            return UAVUpToolNode.NODE_ID_GCS;
        }

    }
}
