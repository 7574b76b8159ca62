/*
 * Hosts five pages in one frame, switches between them from radio buttons, and tells the connected
 * client which data streams to run for the page shown. The constructor creates the client and
 * foreground data, then the pages, subscribes the foreground page handlers to background-data
 * changes and the navigation handlers to main page events, and opens on the firmware update page.
 * A background thread polls serial port names each second and rebuilds the shared port list on the
 * UI thread. Choosing a port connects over serial at 115200 baud, a button connects over TCP, and
 * closing sends a dispose action, deletes the client and stops the polling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using UserInterface.Client;
using UserInterface.View;
using System.Threading;
using UserInterface.View.Main;
using UserInterface.View.Main.Interface;
using UserInterface.View.Base;
using UserInterface.View.Tool;
using UserInterface.Modle.ForeGround;
using UserInterface.Modle.BackGround;
using UserInterface.View.Advance;
using UserInterface.View.FrimUpdate;
using System.IO.Ports;
using System.ComponentModel;
using PhysicalInterface.Parameter;
using Common;
using System.IO;
using DroneDataLibary.Proxy.ApiAction;


namespace UserInterface.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 

    public partial class MainWindow : Window, IMainPageImuPos,IDisposable
    {
        /// <summary>
        /// Each page is created once in the constructor and reused on every navigation, so a page
        /// keeps its state when the user switches away and back.
        /// </summary>
        private MainPage mainPage;
        private BasePage basePage;
        private AdvancePage advPage;
        private ToolPage toolPage;
        public FrimUpdatePage frimPage;
        private ViewClient client;
        private ForeGroundData foreGroundData;
        
        #region 全局数据

        #region 全局UM参数
        /// <summary>
        /// Holds the APU and IMU LED models whose Led values are bound to the two status ellipses
        /// in initLedBinding.
        /// </summary>
        private MainWindowData data = new MainWindowData();
        /// <summary>
        /// Shared by the polling thread and the UI thread, and both lock it. It is the combo box's
        /// item source, so an index here matches Port.SelectedIndex in ComboBox_SelectionChanged.
        /// </summary>
        private BindingList<PortInfo> portName = new BindingList<PortInfo>();
        private Thread SerialPortWatch ;
        /// <summary>
        /// Set to 1 after a serial connect and 2 after a TCP connect; it starts at 1 before any
        /// link exists.
        /// </summary>
        public int CommLinkType = 1;
        bool upDataState;
        #endregion

        #region 全局对外接口
        public ForeGroundData ForeGround{
            get{
                return foreGroundData;
            }
        }
        public IExcuteAction Client{
            get{
                return client;
            }
        }
        #endregion

        #region 全局状态信号量
        /// <summary>
        /// The setter acts only on a change of value and toggles the four data page radios
        /// together; the firmware radio is never touched. The field starts false, so the
        /// constructor's assignment of true enables them.
        /// </summary>
        public bool UpDataState
        {
            get
            {
                return upDataState;
            }
            set
            {
                if (upDataState != value)
                {
                    upDataState = value;
                    if (value)
                    {
                        MainPageRadio.IsEnabled = true;
                        BasePageRadio.IsEnabled = true;
                        AdvPageRadio.IsEnabled = true;
                        ToolPageRadio.IsEnabled = true;
                    }
                    else
                    {
                        MainPageRadio.IsEnabled = false;
                        BasePageRadio.IsEnabled = false;
                        AdvPageRadio.IsEnabled = false;
                        ToolPageRadio.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Records the last type that StyleChange handled; a type with no matching case leaves it
        /// unchanged.
        /// </summary>
        public int PageSeleType = 0;
        #endregion
        #endregion



        /// <summary>
        /// The client is created first because ForeGroundData takes it, and the pages exist before
        /// initDataBinding subscribes to their events. The LED bindings come after
        /// InitializeComponent, which creates the ellipses they target.
        /// </summary>
        public MainWindow()
        {
            client = ViewClient.CreateInstance(this);
            foreGroundData = ForeGroundData.CreateInstance(client, this);
            mainPage = new MainPage(this);
            basePage = new BasePage(this);
            toolPage = new ToolPage(this);
            advPage = new AdvancePage(this);
            frimPage = new FrimUpdatePage(this);

            InitializeComponent();

            initDataBinding();
            FrimPageRadio.IsChecked = true;
            // The frame is navigated explicitly to the firmware page, so startup does not rely on
            // the radio's Checked handler to show it.
            this.contentFrame.Navigate(frimPage);
            initLedBinding();
            Port.ItemsSource = portName;


            // Marked as a background thread so it does not keep the process alive after the window
            // closes.
            SerialPortWatch = new Thread(SerialReflush);
            SerialPortWatch.IsBackground = true;
            SerialPortWatch.Start();

            this.UpDataState = true;


        }

        /// <summary>
        ///  COM口（串口）列表刷新 
        /// </summary>
        private void SerialReflush()
        {
            // Polls the port list once a second for the life of the thread. Abort in Dispose is
            // the only exit; as a background thread it also ends with the process, however the
            // window is closed.
            while (true)
            {

                // Sleeping before the first poll means the port list first fills about a second
                // after startup.
                Thread.Sleep(1000);
                string[] currentPortNames = SerialPort.GetPortNames();
                if (currentPortNames == null) continue;

                bool isChanged = false;
                // isChanged is set when the polled list differs, either in count or in the name
                // at any index. It is not set for the same names in a different order only if each
                // index still matches. The lock keeps the UI thread from rebuilding the list
                // during the comparison.
                lock (portName)
                if (currentPortNames.Length != portName.Count)
                {
                    isChanged = true;
                }

                else
                {
                    for (int i = 0; i != currentPortNames.Length; i++)
                    {
                        if (!portName[i].Name.Equals(currentPortNames[i]))
                        {
                            isChanged = true;
                            break;
                        }
                    }
                }
                if (isChanged)
                {
                    try
                    {
                        // Work goes to the thread pool, which then blocks on Dispatcher.Invoke, so
                        // the polling thread itself never waits on the UI. currentPortNames is
                        // declared inside the loop, so each queued closure keeps its own array.
                        ThreadPool.QueueUserWorkItem((b) =>
                        {
                            this.Dispatcher.Invoke(new Action(() =>
                                {
                                    lock (portName)
                                    {
                                        portName.Clear();
                                        for (int i = 0; i != currentPortNames.Length; i++)
                                        {
                                            portName.Add(new PortInfo(i, currentPortNames[i]));
                                        }
                                    }
                                    Port.ItemsSource = portName;
                                    // Selects the last port listed; an empty list gives -1, which
                                    // ComboBox_SelectionChanged returns on without connecting.
                                    Port.SelectedIndex = currentPortNames.Length - 1;
                                }
                            ));
                        }
                        );
                    }
                    catch
                    {
                    }

                }
            }
        }

        /// <summary>
        /// Stops only the polling thread; the client is released separately in Close_Click. Setting
        /// the field to null makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (SerialPortWatch != null)
            {
                SerialPortWatch.Abort();
                SerialPortWatch = null;
            }
        }

        #region ProtocalStack数据绑定
        /// <summary>
        /// Gives other code the client's background data, the same object whose change events
        /// initDataBinding subscribes to.
        /// </summary>
        public BackgroundData getBackgroundData(){
            return client.BackData;
        }
        /// <summary>
        /// Binds each ellipse's Fill to its model's Led, so onApuStateChange and onImuStateChange
        /// recolour the ellipses by setting Led.
        /// </summary>
        private void initLedBinding()
        {
            ApuState.SetBinding(Ellipse.FillProperty, new Binding() { Source = data.Apu, Path = new PropertyPath("Led") });
            ImuState.SetBinding(Ellipse.FillProperty, new Binding() { Source = data.Imu, Path = new PropertyPath("Led") });
        }
        /// <summary>
        /// Fans each background-data event out to several foreground pages: IMU changes go to the
        /// main, base, tool and advanced handlers, APU1 to main and base, APU2 to main and
        /// advanced. It adds handlers without removing any, so a second call would deliver each
        /// event twice.
        /// </summary>
        private void initDataBinding()
        {
            client.BackData.onImuChange += ForeGround.MainPage.onQuarofenAssistantImuChange;
            client.BackData.onApu1Change += ForeGround.MainPage.onQuarofenAssistantApu1Change;
            client.BackData.onApu2Change += ForeGround.MainPage.onQuarofenAssistantApu2Change;

            //base
            client.BackData.onApu1Change += ForeGround.BasePage.onQuarofenAssistantApu1Change;
            client.BackData.onImuChange += ForeGround.BasePage.onQuarofenAssistantImuChange;

            //tool
            client.BackData.onImuChange += ForeGround.ToolPage.onQuarofenAssistantImuChange;

            // The advanced page handlers are reached through advPage.myParent.ForeGround, not the
            // ForeGround property used above.
            client.BackData.onApu2Change += advPage.myParent.ForeGround.AdvancePage.onQuarofenAssistantApu2Change;
            client.BackData.onImuChange += advPage.myParent.ForeGround.AdvancePage.onQuarofenAssistantImuChange;

            client.State.onApuStateChange += onApuStateChange;
            client.State.onImuStateChange += onImuStateChange;

            this.mainPage.MainPageImuPos += onMainPageImuPos;
            this.mainPage.MainPageBaseGain += onMainPageBaseGain;
            this.mainPage.MainPageAdvGain += onMainPageAdvGain;
            this.mainPage.MainPagePlaneType += onMainPagePlaneType;
            this.mainPage.MainPageFaming += onMainPageFaming;
            this.mainPage.MainPageProtect += onMainPageProtect;
            this.mainPage.MainPagePower += onMainPagePower;
            this.mainPage.MainPageFolow += onMainPageFolow;
            this.mainPage.MainPageLimit += onMainPageLimit;
            this.mainPage.MainPageAccCai += this.onMainPageAccCai;
            mainPage.MainPageGryCai += this.onMainPageGryCai;

        }
        /// <summary>
        /// A true state shows the green brush and false the red one; the IMU handler below follows
        /// the same rule.
        /// </summary>
        public void onApuStateChange(object sender, StateEventArgs e)
        {
            if (e.State)
            {
                data.Apu.Led = data.Apu.greenLed;
            }
            else
            {
                data.Apu.Led = data.Apu.redLed;
            }
        }
        public void onImuStateChange(object sender, StateEventArgs e)
        {
            if (e.State)
            {
                data.Imu.Led = data.Imu.greenLed;
            }
            else
            {
                data.Imu.Led = data.Imu.redLed;
            }
        }

        /// <summary>
        /// Visibility.Visible is used here and Hidden in the method below, so the labels and LEDs
        /// keep their layout space when hidden.
        /// </summary>
        private void APU_IMU_LED_Show()
        {
            Label_APU.Visibility = System.Windows.Visibility.Visible;
            Label_IMU.Visibility = System.Windows.Visibility.Visible;
            ApuState.Visibility = System.Windows.Visibility.Visible;
            ImuState.Visibility = System.Windows.Visibility.Visible;
        }

        private void APU_IMU_LED_Hidden()
        {
            Label_APU.Visibility = System.Windows.Visibility.Hidden;
            Label_IMU.Visibility = System.Windows.Visibility.Hidden;
            ApuState.Visibility = System.Windows.Visibility.Hidden;
            ImuState.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion
        #region 菜单栏
        #region 基本菜单
        /// <summary>
        /// Each menu handler sets its own radio itself because the main page event handlers call it
        /// directly, and the radio must then match the page shown. All four data pages send the
        /// AdvSele configuration.
        /// </summary>
        private void MainPage_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            MainPageRadio.IsChecked = true;
            this.contentFrame.Navigate(mainPage);
            StyleChange((int)ConfigData.Arryments.SeleType.AdvSele);
            APU_IMU_LED_Show();
        }

        private void Base_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            BasePageRadio.IsChecked = true;
            this.contentFrame.Navigate(basePage);

            // Syncing after navigation fills the base page with current IMU and APU1 values rather
            // than waiting for the next change event.
            ForeGround.BasePage.SyncImu(client.BackData);
            ForeGround.BasePage.SyncApu1(client.BackData);
            StyleChange((int)ConfigData.Arryments.SeleType.AdvSele);
            APU_IMU_LED_Show();

        }

        private void Advanced_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            AdvPageRadio.IsChecked = true;

            this.contentFrame.Navigate(advPage);

            // Same as the base page, using APU2 and IMU data.
            ForeGround.AdvancePage.SyncApu2(client.BackData);
            ForeGround.AdvancePage.SyncImu(client.BackData);

            StyleChange((int)ConfigData.Arryments.SeleType.AdvSele);
            APU_IMU_LED_Show();
        }

        private void Tool_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            ToolPageRadio.IsChecked = true;
            this.contentFrame.Navigate(toolPage);

            StyleChange((int)ConfigData.Arryments.SeleType.AdvSele);
            APU_IMU_LED_Show();
        }
        #endregion
        #region 固件更新菜单
        /// <summary>
        /// DataInit runs before navigation so the firmware page is reset when it appears. FrimSele
        /// turns both heartbeats off and update control on, and the LEDs are hidden because no APU
        /// or IMU status is polled here.
        /// </summary>
        private void Frim_RadioButton_Checked(object sender, RoutedEventArgs e)
        {

            this.FrimPageRadio.IsChecked = true;
            frimPage .DataInit();
            this.contentFrame.Navigate(frimPage);
            StyleChange((int)ConfigData.Arryments.SeleType.FrimSele);
            APU_IMU_LED_Hidden();

        }
        #endregion
        #region 程序调试菜单（窗口关闭等）
        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove is called only while the left button is down, since WPF throws if it is
            // called otherwise.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void Min_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// The dispose action is sent while the client still exists, then the client is deleted,
        /// then the polling thread is stopped before the window closes.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_DISPOSE));
            client.DeleteClient();
            Dispose();
            this.Close();
        }
        #endregion
        #endregion
        #region MainPage事件反射(IMainPageImuPos)
        /// <summary>
        /// Each main page event handler opens the target page through its menu handler, then calls
        /// that page's own handler to select the section; the two calibration handlers only open
        /// the tool page.
        /// </summary>
        public void onMainPageImuPos(object sender, RoutedEventArgs e)
        {
            Base_RadioButton_Checked(sender, e);
            basePage.Fix_Checked(sender, e);

        }
        public void onMainPageBaseGain(object sender, RoutedEventArgs e)
        {
            Base_RadioButton_Checked(sender, e);
            basePage.GainBase_Checked(sender, e);
        }
        public void onMainPageAdvGain(object sender, RoutedEventArgs e)
        {
            Base_RadioButton_Checked(sender, e);
            basePage.GainAdv_Checked(sender, e);
        }
        public void onMainPagePlaneType(object sender, RoutedEventArgs e)
        {
            Base_RadioButton_Checked(sender, e);
            basePage.Plane_Checked(sender, e);

        }
        public void onMainPageFaming(object sender, RoutedEventArgs e)
        {
            Advanced_RadioButton_Checked(sender, e);
            advPage.Faming_Checked(sender, e);
        }
        public void onMainPageProtect(object sender, RoutedEventArgs e)
        {
            Advanced_RadioButton_Checked(sender, e);
            advPage.Protect_Checked(sender, e);
        }
        public void onMainPagePower(object sender, RoutedEventArgs e)
        {
            Advanced_RadioButton_Checked(sender, e);
            advPage.Power_Checked(sender, e);
        }
        public void onMainPageFolow(object sender, RoutedEventArgs e)
        {
            Advanced_RadioButton_Checked(sender, e);
            advPage.Folow_Checked(sender, e);
        }
        public void onMainPageLimit(object sender, RoutedEventArgs e)
        {
            Advanced_RadioButton_Checked(sender, e);
            advPage.Limit_Checked(sender, e);
        }
        public void onMainPageAccCai(object sender, RoutedEventArgs e)
        {
            Tool_RadioButton_Checked(sender, e);

        }
        public void onMainPageGryCai(object sender, RoutedEventArgs e)
        {
            Tool_RadioButton_Checked(sender, e);
        }
        #endregion
        #region Port选择事件
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A refresh clears the list before refilling it, which can leave the selection at -1;
            // nothing is connected then.
            if (this.Port.SelectedIndex == -1)return;
 
            try
            {
                Dictionary<string, string> parameters =
                  new Dictionary<string, string>();
                parameters.Add("extra_com_name", portName[Port.SelectedIndex].Name);
                // The serial baud rate is fixed at 115200 for every port.
                parameters.Add("extra_com_baud_rate", "115200");
                ConnectionParameter param = new ConnectionParameter(
                    ConnectionTypes.Type.COMSERIAL,
                    parameters);
                // If ConnectNewPort throws, the catch below ignores it and CommLinkType and the
                // page configuration are left as they were.
                client.ConnectNewPort(param);
                CommLinkType = 1;
                // After a new link opens, the configuration for the current page is sent again,
                // for example FrimSele when the firmware radio is checked.
                if (this.FrimPageRadio.IsChecked.Value)
                {
                    StyleChange((int)ConfigData.Arryments.SeleType.FrimSele);
                }
                else
                {
                    StyleChange((int)ConfigData.Arryments.SeleType.AdvSele);
                }
            }
            catch
            {

            }
        }
        #endregion

        #region 通信协议切换时，工作配置发送
        /// <summary>
        /// Both cases send the same three actions in the same order: APU heartbeat, IMU heartbeat,
        /// then update control. AdvSele sends true, true and false, and FrimSele sends false, false
        /// and true. Any other value sends nothing.
        /// </summary>
        private void StyleChange(int type)
        {
            switch (type)
            {
                case (int)ConfigData.Arryments.SeleType.AdvSele:
                    {
                        List<Object> advPages = new List<Object>();
                        advPages.Add(true);
                        client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_APU_HEARTBEAT, advPages));

                        List<Object> isIMUChecked = new List<Object>();
                        isIMUChecked.Add(true);
                        client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_IMU_HEARTBEAT, isIMUChecked));

                        List<Object> isFirmChecked = new List<Object>();
                        isFirmChecked.Add(false);
                        client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_ALLCONTROL, isFirmChecked));
                        this.PageSeleType = type;
                        break;
                    }
                case (int)ConfigData.Arryments.SeleType.FrimSele:
                    {
                        List<Object> advPages = new List<Object>();
                        advPages.Add(false);
                        client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_APU_HEARTBEAT, advPages));

                        List<Object> isIMUChecked = new List<Object>();
                        isIMUChecked.Add(false);
                        client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_IMU_HEARTBEAT, isIMUChecked));

                        List<Object> isFirmChecked = new List<Object>();
                        isFirmChecked.Add(true);
                        client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_ALLCONTROL, isFirmChecked));
                        this.PageSeleType = type;
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion

        #region 网络链接
        /// <summary>
        /// Blocks the UI thread for one second before connecting. The server IP and port come from
        /// application settings.
        /// </summary>
        private void TCPCon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Threading.Thread.Sleep(1000);
                Dictionary<string, string> parameters =
                  new Dictionary<string, string>();
                parameters.Add("extra_tcp_server_ip", Properties.Settings.Default.TcpServerIp);
                parameters.Add("extra_tcp_server_port", Properties.Settings.Default.TcpServerPort);
                ConnectionParameter param =
                    new ConnectionParameter(ConnectionTypes.Type.TCP, parameters);
                client.ConnectNewPort(param);
                CommLinkType = 2;
                // The button turns black only when ConnectNewPort returns without throwing; an
                // exception skips this and the rest of the block.
                TCPCon.Foreground = System.Windows.Media.Brushes.Black;
                if (this.FrimPageRadio.IsChecked.Value)
                {
                    StyleChange((int)ConfigData.Arryments.SeleType.FrimSele);
                }
                else
                {
                    StyleChange((int)ConfigData.Arryments.SeleType.AdvSele);
                }
            }
            catch
            {

            }
        }


        #endregion
    }

}
