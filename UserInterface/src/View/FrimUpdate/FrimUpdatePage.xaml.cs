/*
 * Shows one row per device node in a firmware-update list and keeps the rows in step with events
 * raised by the parent window's background data source. Init subscribes eight handlers. Most of
 * them queue work onto the thread pool, which invokes back onto the UI dispatcher and takes
 * PanelOperateLocker before scanning myUpdataFrimInfo by NodeId. Deviceonline inserts or refreshes
 * rows, Deviceoffline removes them, and the version, progress and status handlers rewrite fields
 * of the matching row. The page's buttons send ProxyAction commands through the parent's Client,
 * and StatusChange reacts to the reported update phase by enabling or disabling controls on this
 * page and on the parent window.
 */
using DroneDataLibary.Proxy.ApiAction;
using UserInterface.Modle.ForeGround.FirmUpdate;
using DroneDataLibary.Proxy.Event;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;


namespace UserInterface.View.FrimUpdate
{
    /// <summary>
    /// Interaction logic for FrimUpdatePage.xaml
    /// </summary>
    public partial class FrimUpdatePage : Page
    {
        #region 数据初始化
        /// <summary>
        /// The parent supplies the event source (getBackgroundData), the command channel (Client),
        /// the connection controls TCPCon and Port, and the UpDataState flag. It must be set before
        /// Init runs, because every subscription and command goes through it.
        /// </summary>
        public MainWindow myParent;

        // 固件,节点，名称,更新进度 等信息
        private BindingList<FrimInfoData> myUpdataFrimInfo = new BindingList<FrimInfoData>();

        // 版本号缓冲器
        private ConcurrentQueue<ProxyEvent> versionBuffer = new ConcurrentQueue<ProxyEvent> ();

        // 数据线程锁
        private object PanelOperateLocker = new object();

        /// <summary>
        /// The parent window is required. Building the page immediately subscribes it to the
        /// parent's background events and resets the list.
        /// </summary>
        public FrimUpdatePage(MainWindow myParent)
        {
            // This must come first. DataInit writes to FrimUpdataList, UpdataButton and Tips, and
            // those named controls exist only after the XAML has been loaded.
            InitializeComponent();

            // The field is assigned before Init because Init reads it to reach the background data
            // source.
            this.myParent = myParent;

            // Init resets the members and then wires the events. Rows can therefore start arriving
            // as soon as this call returns.
            Init();
        }

        // 初始化
        public void Init()
        {

            // 成员初始化
            DataInit();
            
            // 事件
            this.myParent.getBackgroundData().UpdateVersion += new System.EventHandler<ProxyEvent>(this.UpdateVersion);
            // Each += adds one more subscription. Init is meant to run once per page: a second
            // call would register every handler again, and each event would then be handled twice.
            this.myParent.getBackgroundData().StatusChange += new System.EventHandler<ProxyEvent>(this.StatusChange);
            this.myParent.getBackgroundData().DeviceOnline += new System.EventHandler<ProxyEvent>(this.Deviceonline);
            this.myParent.getBackgroundData().DeviceOffline += new System.EventHandler<ProxyEvent>(this.Deviceoffline);
            // VersionUpdate is a separate event from UpdateVersion. This one carries the list of
            // selectable versions for a node, while UpdateVersion carries only the current version
            // text.
            this.myParent.getBackgroundData().VersionUpdate += new System.EventHandler<ProxyEvent>(this.VersionUpdate);
            this.myParent.getBackgroundData().Progress += new System.EventHandler<ProxyEvent>(this.Progress);
            this.myParent.getBackgroundData().FirmwareStatus += new System.EventHandler<ProxyEvent>(this.FirmwareStatus);
            // YmodeUpdata reports transfer phases as small integer codes. Its handler maps those
            // codes to row state text and to the page tip.
            this.myParent.getBackgroundData().YmodeUpdata += new System.EventHandler<ProxyEvent>(this.YmodeUpdata);
        }

        // 成员变量的初始化
        public void DataInit()
        {
            // 固件,节点，名称,更新进度 等信息
            myUpdataFrimInfo = new BindingList<FrimInfoData>();

            // 版本号缓冲器
            versionBuffer = new ConcurrentQueue<ProxyEvent>();

            // The list is rebound to the fresh collection, because DataInit replaces the field and
            // the old binding would point at the discarded list.
            FrimUpdataList.ItemsSource = myUpdataFrimInfo;
            // UpdataButton_Click switches on this exact caption to decide that the next click
            // starts an update.
            UpdataButton.Content = "更新固件";
            // The button starts disabled until StatusChange reports status 1 or 4.
            UpdataButton.IsEnabled = false;
            // The grey ButtonStyle2 goes with the disabled state. UpdataButtonStyle1 is applied
            // whenever the button is enabled again.
            UpdataButtonStyle2();
            // Tips is the single status line of the page. StatusChange and YmodeUpdata later
            // overwrite this text.
            Tips.Content = "等待设备就绪...";
        }

        // 设置按钮样式
        public void UpdataButtonStyle1()
        {
            // FindResource throws when the key cannot be found in the resources visible to this
            // page.
            UpdataButton.Style = (Style)this.FindResource("ButtonStyle");
        }

        // 设置按钮样式
        public void UpdataButtonStyle2()
        {
            // This is called together with disabling the button, in DataInit and for status 5.
            // Like Style1, it throws if the resource key cannot be resolved.
            UpdataButton.Style = (Style)this.FindResource("ButtonStyle2");
        }
        #endregion

        #region 主要功能函数
        // 更新版本号
        public void UpdateVersion(object o, ProxyEvent e)
        {
            // Each handler hops to a pool thread and then back to the UI dispatcher. This lets the
            // raising thread return at once while every list and control change still happens on
            // the UI thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
            {
                // Dispatcher.Invoke is synchronous. The pool thread therefore waits until the UI
                // work, including the sleep below, has finished.
                this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        // Handlers from several event sources all run under this lock, so one row
                        // scan and update finishes before another starts.
                        lock(PanelOperateLocker)
                        // 更新设备节点的名称信息
                        {
                            // 提取数据
                            List<object>  myData = e.getData();
                            // A result equal to Count means no row with this node id was found,
                            // and the version is ignored.
                            int curNode = this.myUpdataFrimInfo.Count;
                            // With no data the id stays 0xff and the version text stays empty.
                            // Unless a row carries that id, nothing is updated.
                            byte recvNodeType = 0xff;
                            string CurSoftVersion = "";
                            if (myData != null)
                            {
                                // These unboxing casts need myData[0] to hold a boxed byte and
                                // myData[1] to hold a string. A boxed int would throw
                                // InvalidCastException here.
                                recvNodeType = (byte)myData[0];
                                // This is the current version text shown for the node. It replaces
                                // whatever Deviceonline stored in CurSoftName.
                                CurSoftVersion = (string)myData[1];
                            }

                            // 查找当前设备节点类型是否添加到消息显示面板中
                            if (this.myUpdataFrimInfo != null)
                            {
                                // This is a linear scan for the first row whose NodeId equals the
                                // received id. The same lookup pattern is repeated in most
                                // handlers below.
                                for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                {
                                    FrimInfoData myInfo = this.myUpdataFrimInfo[i];

                                    // 找到存储的节点
                                    if (myInfo.NodeId.Equals(recvNodeType))
                                    {
                                        // The first matching row wins. Any later duplicate with
                                        // the same id keeps its old version text.
                                        curNode = i;
                                        break;
                                    }
                                }
                            }

                            // 更新该节点的软件名称
                            if (curNode != this.myUpdataFrimInfo.Count)
                            {
                                // The empty catch swallows any failure in setting the property, so
                                // a bad update leaves the row as it was without reporting it.
                                try
                                {
                                    FrimInfoData nodeInfo = this.myUpdataFrimInfo[curNode];
                                    // Only the displayed current version changes. The row's
                                    // selectable version list, state and progress are left
                                    // untouched.
                                    nodeInfo.CurSoftName = CurSoftVersion;
                                    // This sleep runs on the UI thread while the lock is held, so
                                    // it blocks the page for 100 ms on every version report.
                                    System.Threading.Thread.Sleep(100);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }));
            }));
        }

        // 更改固件按钮状态
        public void StatusChange(object o, ProxyEvent e)
        {
            // The status is read on the raising thread before queuing, so only the int is captured
            // for the UI work.
            List<object> myData = e.getData();
            // With no data the status stays 0, and case 0 does nothing, so an empty event leaves
            // every control unchanged.
            int status = 0;
            if (myData != null)
            {
                // myData[0] must be a boxed int. A boxed byte or long would throw here on the
                // raising thread, before anything is queued.
                status = (int)myData[0];
            }

            // This try guards only the cast-free queuing step. Exceptions thrown inside the
            // dispatched lambda are not caught by it.
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object b)
                {
                    // No lock is taken here, unlike the other handlers. This handler touches only
                    // controls and never myUpdataFrimInfo.
                    this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        // The codes run from 0 to 5. Any other status falls through the switch
                        // without effect.
                        switch (status)
                        {
                            // 等待
                            case 0:
                                break;
                            // 开始更新
                            case 1:
                                // Status 1 pairs with the caption "取消更新" that UpdataButton_Click
                                // sets, so a click during the update goes to the cancel branch.
                                Tips.Content = "开始更新!";
                                // The button stays enabled during the update because its caption
                                // is switched to the cancel text.
                                UpdataButton.IsEnabled = true;
                                UpdataButtonStyle1();
                                // The node list is disabled for the whole update, so version
                                // choices in its rows cannot change while the transfer runs.
                                FrimUpdataList.IsEnabled = false;
                                // The parent's connection controls are locked as well, so the link
                                // cannot be changed in the middle of an update.
                                this.myParent.TCPCon.IsEnabled = false;
                                this.myParent.Port.IsEnabled = false;
                                // UpdataStateButton is disabled too, so no file-update request can
                                // be sent during an upgrade. Statuses 2 and 3 re-enable it.
                                UpdataStateButton.IsEnabled = false;
                                break;
                            // 软件更新确认了,已经完成
                            case 2:
                                // Status 2 undoes everything status 1 locked and also resets the
                                // caption, so the next click starts a new update.
                                Tips.Content = "完成更新!";
                                // The caption must be restored to the exact start text, because
                                // the click handler matches on it.
                                UpdataButton.Content = "更新固件";
                                
                                // 打开允许更新软件按钮
                                myParent.UpDataState = true;

                                // This re-enables the same four controls that case 1 disabled, in
                                // the same set, so the two cases stay symmetric.
                                FrimUpdataList.IsEnabled = true;
                                this.myParent.TCPCon.IsEnabled = true;
                                this.myParent.Port.IsEnabled = true;
                                UpdataStateButton.IsEnabled = true;
                                break;
                            // 系统运行量更新确认过了
                            case 3:
                                // Case 3 re-enables the controls but leaves the caption and
                                // UpDataState alone. The cancel branch of UpdataButton_Click
                                // resets those two itself.
                                Tips.Content = "取消更新!";
                                FrimUpdataList.IsEnabled = true;
                                this.myParent.TCPCon.IsEnabled = true;
                                this.myParent.Port.IsEnabled = true;
                                UpdataStateButton.IsEnabled = true;
                                break;
                            // 设备准备完成
                            case 4:
                                // Status 4 enables the button without changing its caption.
                                // Whatever caption is current decides what the next click does.
                                Tips.Content = "设备准备就绪!";
                                UpdataButtonStyle1();
                                UpdataButton.IsEnabled = true;
                                break;
                            // 设备已经断链
                            case 5:
                                // Status 5 returns the button to the same disabled, grey state
                                // that DataInit sets at startup.
                                Tips.Content = "等待设备就绪...";
                                UpdataButton.IsEnabled = false;
                                UpdataButtonStyle2();
                                break;
                        }
                    }));
                }));
            }
            catch
            {

            }
        }

        // 设备上线
        public void Deviceonline(object o, ProxyEvent e)
        {
            // Like the other row handlers, this queues to the pool and then to the dispatcher, so
            // rows are inserted only on the UI thread and under the lock.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
            {
                this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        lock (PanelOperateLocker)
                        {
                            // The payload is read inside the lock here, unlike StatusChange, which
                            // reads its payload before queuing.
                            List<object> myData = e.getData();

                            // IM插入的那个位置
                            Boolean isNewIm = true;
                            // 0xff is used when the event carries no data, so no row matches
                            // unless some device actually reports id 0xff.
                            Byte recvNodeType = 0xff;
                            // Without data the row would be added with empty name and version text
                            // under id 0xff.
                            string ToolNodeName = "";
                            string ToolCurSoftName = "";
                            if (myData != null)
                            {
                                // The payload must be a boxed byte id followed by two strings: the
                                // node name and its current version.
                                recvNodeType = (Byte)myData[0];
                                ToolNodeName = (String)myData[1];
                                ToolCurSoftName = (String)myData[2];
                            }
                            // The default index is the list count, which appends the row when no
                            // existing row outranks the new node.
                            int curNode = this.myUpdataFrimInfo.Count;

                            // 查询要插入的位置
                            if (this.myUpdataFrimInfo != null)
                            {
                                // One pass does two jobs. It stops at an existing row with the
                                // same id, and otherwise it keeps the smallest index at which the
                                // new node should be inserted.
                                for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                {
                                    FrimInfoData myInfo = this.myUpdataFrimInfo[i];

                                    // 找到了存储的位置
                                    if (myInfo.NodeId.Equals(recvNodeType))
                                    {
                                        // A matching id switches this call from inserting a row to
                                        // refreshing the row found.
                                        curNode = i;
                                        isNewIm = false;
                                        break;
                                    }

                                    // 其他节点
                                    else if(myInfo.NodeId == 130)
                                    {
                                        // Ids 0 and 1 go before a row with id 130. For example,
                                        // with rows [130, 5] and a new id 1, i=0 sets curNode to
                                        // 0, giving [1, 130, 5].
                                        if (recvNodeType < 2)
                                        {
                                            if (curNode > i)
                                            {
                                                curNode = i;
                                            }
                                        }
                                    }

                                    else if (recvNodeType == 130)
                                    {
                                        // A new node with id 130 goes before the first row whose
                                        // id is above 2. For example, with rows [1, 2, 5], i=2
                                        // sets curNode to 2, giving [1, 2, 130, 5].
                                        if (2 < myInfo.NodeId)
                                        {
                                            if (curNode > i)
                                            {
                                                curNode = i;
                                            }
                                        }
                                    }

                                    // 找到可以插入的位置
                                    else
                                    {
                                        // Outside the 130 rule, rows are kept in ascending id
                                        // order, so this is the first row with a larger id.
                                        // Keeping the smallest index seen means the earliest
                                        // qualifying row wins.
                                        if (recvNodeType < myInfo.NodeId)
                                        {
                                            // For example, with rows [1, 4, 130] and a new id 3:
                                            // i=1 sets curNode to 1, and i=2 leaves it because 3
                                            // is not below 2. The result is [1, 3, 4, 130].
                                            if (curNode > i)
                                            {
                                                curNode = i;
                                            }
                                        }
                                    }
                                }
                            }

                            // 插入数据
                            if (isNewIm)
                            {
                                // 建立新的节点
                                BindingList<CatagoryInfo> OtherVersion = new BindingList<CatagoryInfo>();
                                // The placeholder entry is labelled with the insertion index until
                                // VersionUpdate replaces the list with the available versions,
                                // numbered from 1.
                                CatagoryInfo myOtherVersion = new CatagoryInfo(0, Convert.ToString(curNode));
                                // A new row always starts with exactly one placeholder entry in
                                // its version list until VersionUpdate supplies the real list.
                                OtherVersion.Add(myOtherVersion);

                                // A new row starts with state "完成更新" and zero progress, so it
                                // reads as idle until an update begins.
                                FrimInfoData newInfo = new FrimInfoData
                                {
                                    NodeId = recvNodeType,
                                    FrimName = ToolNodeName,
                                    UpdataCurSoftName = OtherVersion,
                                    CurSoftName = ToolCurSoftName,
                                    UpdataState = "完成更新",
                                    UpdataProgress = 0
                                };
                                // Version choices made in the row's combo box are passed through
                                // ImChange to ExcuteAction and on to the client.
                                newInfo.ImChange += new System.EventHandler<ProxyAction>(this.ExcuteAction);

                                // 插入节点
                                try
                                {
                                    // Insert can throw if the index ends up past the end; the row
                                    // is then dropped silently.
                                    this.myUpdataFrimInfo.Insert(curNode, newInfo);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // 更新这个地方的信息就行了
                                try
                                {
                                    // An existing row gets only its name and current version
                                    // refreshed. Its version list, state, progress and ImChange
                                    // subscription stay as they were.
                                    FrimInfoData nodeInfo = this.myUpdataFrimInfo[curNode];
                                    nodeInfo.FrimName = ToolNodeName;
                                    // A node that reconnects therefore keeps the state text and
                                    // progress from its previous session.
                                    nodeInfo.CurSoftName = ToolCurSoftName;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }));
            }));
        }

        // 设备断链
        public void Deviceoffline(object o, ProxyEvent e)
        {

            // This handler takes the lock on the raising thread and waits up to 100 ms per
            // removal. The other handlers take the same lock on the UI thread.
            lock (PanelOperateLocker)
            {
                // This lookup runs on the thread that raised the event, not on the UI thread. It
                // reads myUpdataFrimInfo directly while holding the shared lock.
                List<object> myData = e.getData();

                // 查找当前设备节点类型是否添加到消息显示面板中
                int curNode = this.myUpdataFrimInfo.Count;
                // With no data the id is 0xff, which matches a row only if one was added without
                // data in Deviceonline.
                byte ToolNode = 0xff;
                if (myData != null)
                {
                    // myData[0] must be a boxed byte. Any other boxed type throws here on the
                    // raising thread.
                    ToolNode = (byte)myData[0];
                }
                if (this.myUpdataFrimInfo != null)
                {
                    // This is the same first-match scan by NodeId as in the other handlers. Only
                    // one row is removed per event.
                    for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                    {
                        FrimInfoData myInfo = this.myUpdataFrimInfo[i];

                        // 找到存储的节点
                        if (myInfo.NodeId.Equals(ToolNode))
                        {
                            // The index found here is used only to fetch the row reference below.
                            // The removal itself does not use the index.
                            curNode = i;
                            break;
                        }
                    }
                }

                // 更新这个地方的信息就行了
                if (curNode != this.myUpdataFrimInfo.Count)
                {
                    // The catch covers fetching the row and queuing the work. Failures inside the
                    // queued removal are caught by the inner try.
                    try
                    {
                        // The row is found under the lock, but the removal runs later on the UI
                        // thread, so it removes that row itself, not whatever row then sits at
                        // the index.
                        FrimInfoData offlineInfo = this.myUpdataFrimInfo[curNode];
                        // The removal is handed to the pool and then to the UI dispatcher, because
                        // the list is bound to FrimUpdataList and must change on the UI thread.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object b)
                        {
                            // This inner Invoke does not take PanelOperateLocker. It is ordered
                            // against the other handlers only by running on the UI dispatcher.
                            this.Dispatcher.Invoke(
                            (Action)(() =>
                            {
                                try
                                {
                                    // Node 0x01 going offline also clears the download note that
                                    // FirmwareStatus writes.
                                    if(ToolNode == 0x01)
                                    {
                                        // The note is cleared before the row is removed, so the
                                        // text does not outlive that node.
                                        UpdataNote.Text = "";
                                    }
                                    // Removal is by reference. If the row has already gone, Remove
                                    // returns false and nothing changes.
                                    this.myUpdataFrimInfo.Remove(offlineInfo);
                                }
                                catch
                                {
                                }
                            }));
                        }));
                        // This sleep holds the lock for 100 ms so the queued removal can run
                        // before the next offline event scans the list.
                        System.Threading.Thread.Sleep(100);
                    }
                    catch
                    {
                    }
                }
            }
        }

        // 版本更新
        public void VersionUpdate(object o, ProxyEvent e)
        {
            // The list replacement below happens on the UI thread, because the row's version
            // collection is bound into the displayed list.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
            {
                this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        lock(PanelOperateLocker)
                        // 更新设备节点的名称信息
                        {
                            // 提取数据
                            List<object>  myData = e.getData();
                            // With no data, OtherVersion stays null and the id stays 0xff.
                            Byte recvNodeType = 0xff;
                            string[] OtherVersion = null;
                            if (myData != null)
                            {
                                recvNodeType = (byte)myData[0];
                                // The second payload item must be a string array of available
                                // versions. A List<string> would fail this cast.
                                OtherVersion  = (string[])myData[1];
                            }

                            // 查找当前设备节点类型是否添加到消息显示面板中
                            if (this.myUpdataFrimInfo != null)
                            {
                                // The scan uses the same first-match rule as UpdateVersion and
                                // stops once the node is found.
                                for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                {
                                    FrimInfoData myInfo = this.myUpdataFrimInfo[i];

                                    // 找到存储的节点
                                    if (myInfo.NodeId.Equals(recvNodeType))
                                    {
                                        try
                                        {
                                            // A new collection replaces the row's version list
                                            // rather than being edited in place. Any placeholder
                                            // from Deviceonline is discarded whole.
                                            BindingList<CatagoryInfo> otherVersion = new BindingList<CatagoryInfo>();
                                            // OtherVersion is null when the event has no data;
                                            // Length then throws and the catch leaves the row
                                            // unchanged.
                                            for (Int32 j = 0; j != OtherVersion.Length; j++)
                                            {
                                                // Versions are numbered from 1, which sets them
                                                // apart from the index-labelled placeholder numbered
                                                // 0 in Deviceonline.
                                                CatagoryInfo myOtherVersion = new CatagoryInfo(j+1, OtherVersion[j]);
                                                // For example, {"v1", "v2"} becomes entries (1,
                                                // "v1") and (2, "v2").
                                                otherVersion.Add(myOtherVersion);
                                            }
                                            // Assigning a new list to the property replaces the
                                            // placeholder collection that Deviceonline created.
                                            myInfo.UpdataCurSoftName = otherVersion;
                                            // Reassigning ItemsSource to the same list refreshes
                                            // the display so the replaced version collection
                                            // shows.
                                            this.FrimUpdataList.ItemsSource = this.myUpdataFrimInfo;

                                            // IM is set to 1 only after the row's version list has
                                            // been filled.
                                            myInfo.IM = 1;
                                        }
                                        catch
                                        {
                                        }
                                        // The loop breaks whether or not the update succeeded, so
                                        // a later duplicate row never receives the versions.
                                        break;
                                    }
                                }
                            }
                        }
                    }));
            }));
        }

        // 显示进度
        public void Progress(object o, ProxyEvent e)
        {
            // Progress events for each node all land on the UI thread in the order the pool
            // threads reach the dispatcher.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
            {
                this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        lock(PanelOperateLocker)
                        // 更新设备节点的名称信息
                        {
                            // 提取数据
                            List<object>  myData = e.getData();
                            Byte recvNodeType = 0xff;
                            // Without data, progress 0 is applied to a row only if its id is 0xff.
                            int progress = 0; 
                            if (myData != null)
                            {
                                recvNodeType = (byte)myData[0];
                                // myData[1] must be a boxed int. A boxed double or byte throws.
                                progress = (int)myData[1];
                            }

                            // 查找当前设备节点类型是否添加到消息显示面板中
                            if (this.myUpdataFrimInfo != null)
                            {
                                // There is no break here, so every row with the matching id gets
                                // the progress, unlike the scans in VersionUpdate and
                                // FirmwareStatus.
                                for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                {
                                    FrimInfoData myInfo = this.myUpdataFrimInfo[i];

                                    // 找到存储的节点
                                    if (myInfo.NodeId.Equals(recvNodeType))
                                    {
                                        try
                                        {
                                            // A value of exactly 100 shows the finished text
                                            // instead of "100%". Other values are shown as given,
                                            // with no clamping, and the bar itself caps at its 0
                                            // to 100 range.
                                            if(progress != 100)
                                            {
                                                // For example, 42 becomes "42%" and 150 becomes
                                                // "150%".
                                                myInfo.UpdataState = Convert.ToString(progress) + "%";
                                            }
                                            else
                                            {
                                                // At 100, the state reads the same text that
                                                // YmodeUpdata status 2 writes.
                                                myInfo.UpdataState = "完成更新";
                                            }
                                            // The numeric progress is stored as received,
                                            // including 100 and any out-of-range value.
                                            myInfo.UpdataProgress = progress;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }));
            }));
        }

        // 硬件状态
        public void FirmwareStatus(object o, ProxyEvent e)
        {
            // The note and row state are written on the UI thread. The note is written before the
            // row lookup.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
            {

                this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        lock(PanelOperateLocker)
                        // 更新设备节点的名称信息
                        {
                            // 提取数据
                            List<object>  myData = e.getData();
                            // With no data, neither the note nor any row state changes unless a
                            // row carries id 0xff.
                            Byte recvNodeType = 0xff;
                            int Status = 0;
                            // The payload's third item must be a string or null. Other types throw
                            // at the cast.
                            string downloadInfo = null;
                            if (myData != null)
                            {
                                // 节点
                                recvNodeType = (byte)myData[0];

                                // 状态
                                Status = (int)myData[1];

                                // 下载进度
                                downloadInfo = (string)myData[2];
                                // The literal text "null" is treated the same as a missing note
                                // and leaves the previous note in place.
                                if(downloadInfo != null && downloadInfo != "null")
                                {
                                    // The note is set before any row lookup, so it shows even when
                                    // no row matches the node id. UpdataNote is shared across all
                                    // nodes.
                                    UpdataNote.Text = downloadInfo;
                                }
                            }

                            // 查找当前设备节点类型是否添加到消息显示面板中
                            if (this.myUpdataFrimInfo != null)
                            {
                                // This is a first-match scan; the loop breaks after the first row
                                // with the id.
                                for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                {
                                    FrimInfoData myInfo = this.myUpdataFrimInfo[i];

                                    // 找到存储的节点
                                    if (myInfo.NodeId.Equals(recvNodeType))
                                    {
                                        try
                                        {
                                            // Only codes 0, 1 and 2 change the row. Any other
                                            // status leaves the state as it was.
                                            switch (Status)
                                            {
                                                case 0:
                                                    // Code 0 overwrites any earlier state, including
                                                    // "准备升级" set by the start button.
                                                    myInfo.UpdataState = "获取固件";
                                                    break;
                                                case 1:
                                                    // A row already marked "准备升级" by the start button
                                                    // keeps that state, so a later fetch report does not
                                                    // hide that an update is pending.
                                                    if (myInfo.UpdataState != "准备升级")
                                                    {
                                                        myInfo.UpdataState = "获取成功";
                                                    }
                                                    break;
                                                case 2:
                                                    // Code 2 also overwrites "准备升级". Only code 1
                                                    // preserves it.
                                                    myInfo.UpdataState = "网络超时";
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        // The loop breaks after the first matching row, so
                                        // duplicate ids keep their old state.
                                        break;
                                    }
                                }
                            }
                        }
                    }));
            }));
        }

        // 固件更新信息
        public void YmodeUpdata(object o, ProxyEvent e)
        {
            // All work, including the tip text, runs on the UI thread under the shared lock.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
            {
                this.Dispatcher.Invoke(
                    (Action)(() =>
                    {
                        lock(PanelOperateLocker)
                        // 更新设备节点的名称信息
                        {
                            // 提取数据
                            List<object>  myData = e.getData();
                            // Without data the status is 0, which matches no branch below, so
                            // nothing changes.
                            Byte recvNodeType = 0xff;
                            // Status 0 changes neither the tip nor any row state.
                            int status = 0;
                            if (myData != null)
                            {
                                // 节点
                                recvNodeType = (byte)myData[0];

                                // 状态
                                status = (int)myData[1];
                            }

                            // 显示更新标示
                            String updataInfo = "正在更新";

                            // 升级标志
                            if(status == 1)
                            {
                                // The tip names the device being updated. 0xA5 and any id not
                                // listed fall back to the generic text.
                                switch(recvNodeType)
                                {
                                    // 设备类型(临时设定)
                                    case 0x01:  updataInfo = "正在更新 APU..."; break;
                                    // The ids 0x02 and 0x82 map to the same tip text.
                                    case 0x02:  updataInfo = "正在更新 IMU..."; break;
                                    case 0x04:  updataInfo = "正在更新 GNS..."; break;
                                    case 0x05:  updataInfo = "正在更新 GCS..."; break;
                                    case 0x0E:  updataInfo = "正在更新 PWR..."; break;
                                    case 0x0F:  updataInfo = "正在更新 OBAV..."; break;
                                    case 0x82:  updataInfo = "正在更新 IMU..."; break;
                                    case 0xA7:  updataInfo = "正在更新 IMU_B..."; break;
                                    case 0xA0:  updataInfo = "正在更新 MAGAL..."; break;
                                    case 0x93:  updataInfo = "正在更新 FM..."; break;
                                    case 0xA1:  updataInfo = "正在更新 DGNS..."; break;
                                    case 0xA2:  updataInfo = "正在更新 DGNS_G..."; break;
                                    case 0xA3:  updataInfo = "正在更新 DGNS_H..."; break;
                                    case 0xA4:  updataInfo = "正在更新 DATALINK..."; break;
                                    case 0xA6:  updataInfo = "正在更新 DGNS-A+..."; break;
                                    case 0xA8:  updataInfo = "正在更新 FM-03-A+..."; break;
                                    case 0xA5:  
                                    default:    updataInfo = "正在更新"; break;
                                }
                                // Only status 1 changes the tip. Statuses 2 to 15 change the
                                // matching row's state text, and any other status changes nothing.
                                Tips.Content = updataInfo;
                            }

                            // 升级结果
                            switch (status)
                            {
                                // Every row whose id matches gets the state text, since these
                                // loops do not break at the first match.
                                case  2:
                                    // This case, like each case below, updates every row with the
                                    // id, and each assignment has its own empty catch.
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    // This writes the same text that Progress writes at
                                                    // 100, so a finished row reads the same whichever
                                                    // event arrives last.
                                                    myInfo.UpdataState = "完成更新";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  3:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    // Status 3 marks only the matching rows. The page
                                                    // controls are restored by StatusChange status 3,
                                                    // not here.
                                                    myInfo.UpdataState = "更新取消";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  4:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    // Statuses 4 to 6 cover the connection phase and are
                                                    // written as state text only. They never change Tips
                                                    // or the buttons.
                                                    myInfo.UpdataState = "正在连接设备";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  5:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "连接设备成功";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  6:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "连接设备超时";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  7:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    // Statuses 7 to 10 cover sending the file name and
                                                    // data. Each one replaces the previous state text of
                                                    // the matching rows.
                                                    myInfo.UpdataState = "发送文件名";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  8:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "发送数据";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  9:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "发送超时";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  10:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "发送错误";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  11:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    // Statuses 11 to 15 are file-name and data checks.
                                                    // Like the others, they only change the row state
                                                    // text.
                                                    myInfo.UpdataState = "文件名为空";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  12:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "文件名太长";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  13:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "文件名不可用";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  14:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "数据为空";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case  15:
                                    if (this.myUpdataFrimInfo != null)
                                    {
                                        for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                        {
                                            FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                            if(myInfo.NodeId.Equals(recvNodeType))
                                            {
                                                try
                                                {
                                                    myInfo.UpdataState = "数据太长";
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }));
            }));
        }

        // 消息
        public void ExcuteAction(object o, ProxyAction myAction)
        {
            // Row actions are sent as-is to the parent's client, with no checks here.
            this.myParent.Client.excuteAction(myAction);
        }
        #endregion

        #region 面板按钮
        /// <summary>
        /// The button acts as a start or cancel toggle, and only the caption tells which. Clicks
        /// with any other caption do nothing.
        /// </summary>
        private void UpdataButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's caption doubles as its mode, so the captions set elsewhere must match
            // these case labels exactly.
            switch ((string)UpdataButton.Content)
            {
                // 开始更新
                case "更新固件":
                    // 设定按钮的状态
                    ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
                    {
                        // The row reset waits on the UI thread, which is busy in this click
                        // handler, so it normally runs only after the command below has been sent.
                        this.Dispatcher.Invoke(
                        (Action)(() =>
                        {
                            lock(PanelOperateLocker)
                            {
                                UpdataButton.Content = "取消更新";
                                // UpDataState stays false for as long as an update is in progress.
                                // It becomes true again on a confirmed cancel or on StatusChange
                                // status 2.
                                myParent.UpDataState = false;

                                // 设置升级状态
                                if (this.myUpdataFrimInfo != null)
                                {
                                    for (int i = 0; i != this.myUpdataFrimInfo.Count; i++)
                                    {
                                        // The state and progress are reset under the same lock
                                        // that the progress and status handlers use, so a reset
                                        // never interleaves with one of their row updates.
                                        FrimInfoData myInfo = this.myUpdataFrimInfo[i];
                                        // All rows are marked "准备升级" and reset to zero, not just a
                                        // selected one.
                                        myInfo.UpdataState = "准备升级";
                                        // Progress is zeroed so that a row's earlier 100 does not
                                        // show for the new run.
                                        myInfo.UpdataProgress = 0;
                                    }
                                }
                            }
                        }));
                    }));

                    // 发送命令
                    List<object> myData1 = new List<object>();
                    // true in update_firm starts the update and false cancels it.
                    myData1.Add(true);
                    // The command carries a single boolean. It is built and sent on the UI thread,
                    // directly from the click handler.
                    ProxyAction actionData1 = new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL, myData1);
                    // This is sent right away, without waiting for StatusChange. The button and
                    // list are locked only when status 1 comes back.
                    myParent.Client.excuteAction(actionData1);
                    // After this case the caption is changed by the queued work, so a fast second
                    // click can still see "更新固件" and start again.
                    break;
                
                // 取消更新
                case "取消更新":
                    // Declining the prompt leaves the update running and the caption unchanged.
                    if (MessageBox.Show("是否取消更新?", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // The caption reset and the cancel command both run from one pool work
                        // item, so the user's confirmation dialog is no longer blocking.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object b)
                        {
                            this.Dispatcher.Invoke(
                            (Action)(() =>
                            {
                                lock(PanelOperateLocker)
                                {
                                    // The caption is restored before the cancel is sent, so the
                                    // next click starts a new update even if no status event
                                    // follows.
                                    UpdataButton.Content = "更新固件";
                                    myParent.UpDataState = true;
                                }
                            }));
                            // The cancel command is sent from the pool thread after the caption
                            // has been reset on the UI thread.
                            List<object> myData2 = new List<object>();
                            // false is the cancel value for the same process-control action that
                            // the start branch sends with true.
                            myData2.Add(false);
                            ProxyAction actionData2 = new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL, myData2);
                            // This call runs on the pool thread, not the UI thread, unlike the
                            // start command.
                            myParent.Client.excuteAction(actionData2);
                        }));
                    }
                    // A "No" answer reaches this break directly, and no command is sent.
                    break;
            }
        }

        // 更新文件状态
        private void UpdataStateButton_Click(object sender, RoutedEventArgs e)
        {
            // file_update carries no data. Its results come back through the FirmwareStatus event.
            ProxyAction actionData2 = new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_FILE_UPDATE, null);
            // The request is sent regardless of connection state. This button is disabled only
            // while an update runs, from status 1 until status 2 or 3.
            myParent.Client.excuteAction(actionData2);
        }

        #endregion
    }
}
