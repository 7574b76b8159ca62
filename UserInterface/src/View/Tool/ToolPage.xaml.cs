/*
 * Drives the tool page. It binds the gry, acc and baro fields and their status labels to the
 * foreground tool model, and sends configuration requests to the client. The gry and acc buttons
 * raise a switch on the model for a single UpdateDataImu call. Export, import and factory reset go
 * out as ProxyActions; import and reset first set a hint text and iniConfigflag. onConfigEvent,
 * subscribed to the background data's ConfigStatus event, reads that flag to choose which
 * completion or failure text to show.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Shapes;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.Proxy.ApiAction;


namespace UserInterface.View.Tool
{
    public partial class ToolPage : Page
    {

        /// <summary>
        /// The main window, which gives access to the foreground model, the background data and the
        /// client.
        /// </summary>
        public MainWindow myParent;
        /// <summary>
        /// Stays 0 until the first import or reset request, then holds 1 after an import and 2
        /// after a reset. It is never cleared, so it keeps the kind of the latest request, and any
        /// later read event is reported as that kind.
        /// </summary>
        private int iniConfigflag;

        /// <summary>
        /// InitializeComponent runs before imuInitBinding because the bound controls exist only
        /// after the markup loads; the event subscription comes last, and nothing here removes it.
        /// </summary>
        public ToolPage(MainWindow myParent)
        {
            this.myParent = myParent;
            this.InitializeComponent();
            imuInitBinding();
            this.myParent.getBackgroundData().ConfigStatus += new EventHandler<ProxyEvent>(this.onConfigEvent);
        }

        /// <summary>
        /// IMU配置 绑定
        /// </summary>
        private void imuInitBinding()
        {
            //IMU配置
            gryX.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("GyrX"),
                Source = this.myParent.ForeGround.ToolPage.gry
            });

            // Each binding fixes Source to the model object present at this moment, so if gry, acc
            // or the other model objects were replaced later, these controls would keep showing
            // the old object; each path must match a model property name.
            gryY.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("GyrY"),
                Source = this.myParent.ForeGround.ToolPage.gry
            });

            gryZ.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("GyrZ"),
                Source = this.myParent.ForeGround.ToolPage.gry
            });

            gryMode.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("GyrMode"),
                Source = this.myParent.ForeGround.ToolPage.gry
            });

            // gryTemp only gets a DataContext, so any binding it has in markup resolves against
            // the gry object.
            gryTemp.DataContext = this.myParent.ForeGround.ToolPage.gry;

            // The status labels bind Content to State on the separate objects gryState and
            // accState, not on gry and acc.
            gryState.SetBinding(ContentControl.ContentProperty, new Binding()
            {
                Path = new PropertyPath("State"),
                Source = this.myParent.ForeGround.ToolPage.gryState
            });

            accX.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("AccX"),
                Source = this.myParent.ForeGround.ToolPage.acc
            });

            accY.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("AccY"),
                Source = this.myParent.ForeGround.ToolPage.acc
            });

            accZ.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("AccZ"),
                Source = this.myParent.ForeGround.ToolPage.acc
            });

            accMode.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("AccMode"),
                Source = this.myParent.ForeGround.ToolPage.acc
            });

            accState.SetBinding(ContentControl.ContentProperty, new Binding()
            {
                Path = new PropertyPath("State"),
                Source = this.myParent.ForeGround.ToolPage.accState
            });

            baro.SetBinding(TextBox.TextProperty, new Binding()
            {
                Path = new PropertyPath("Height"),
                Source = this.myParent.ForeGround.ToolPage.baro
            });

            // The LED ellipses take their Fill from the Led property of objects nested inside acc
            // and gry, so Led has to yield a value that Fill accepts, such as a Brush.
            AccableLED.SetBinding(Ellipse.FillProperty, new Binding()
            {
                Path = new PropertyPath("Led"),
                Source = this.myParent.ForeGround.ToolPage.acc.AccAbleLED
            });

            GryableLED.SetBinding(Ellipse.FillProperty, new Binding()
            {
                Path = new PropertyPath("Led"),
                Source = this.myParent.ForeGround.ToolPage.gry.GyrableAbleLED
            });
            // RWConfigState shows the Hit text that Read_Click, Default_Click and onConfigEvent
            // set on rwConfigItem.
            RWConfigState.SetBinding(ContentControl.ContentProperty, new Binding()
            {
                Path = new PropertyPath("Hit"),
                Source = this.myParent.ForeGround.ToolPage.rwConfigItem
            });
        }

        /// <summary>
        /// GrySwitch is true only during the UpdateDataImu call and is set back to false right
        /// after, so it marks that one update.
        /// </summary>
        private void Imu_Click(object sender, RoutedEventArgs e)
        {
            this.myParent.ForeGround.ToolPage.GrySwitch = true;
            this.myParent.ForeGround.UpdateDataImu();
            this.myParent.ForeGround.ToolPage.GrySwitch = false;
        }

        /// <summary>
        /// Same pattern with AccSwitch; both buttons call the same UpdateDataImu.
        /// </summary>
        private void Acc_Click(object sender, RoutedEventArgs e)
        {
            this.myParent.ForeGround.ToolPage.AccSwitch = true;
            this.myParent.ForeGround.UpdateDataImu();
            this.myParent.ForeGround.ToolPage.AccSwitch = false;
        }
        /// <summary>
        /// 参数导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Write_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The default name is a fixed prefix plus the current time: the date, an underscore,
            // then hours, minutes and seconds joined by dashes, since colons are not allowed in
            // Windows file names.
            dlg.FileName = "Quarofen200M-"+DateTime.Now.ToString("yyyyMMdd_HH-mm-ss");
            dlg.DefaultExt = ".config"; // Required file extension 
            dlg.Filter = "配置文件|*.config"; // Optional file extensions
            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results 
            string filename = String.Empty;
            // ShowDialog returns a nullable bool, and only true, a confirmed choice, sends the
            // request; cancelling does nothing.
            if (result == true)
            {
                // Save Config 
                filename = dlg.FileName;
                List<Object> list = new List<Object>();
                list.Add(filename);
                // The path travels as the single element of the argument list. Export sets neither
                // the hint text nor iniConfigflag, and its result arrives as
                // QUAROFEN_CONFIG_WRITE_OK.
                this.myParent.Client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_CONFIG_WRITE, list));
            }
        }
        /// <summary>
        /// 参数导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Read_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "配置文件|*.config";
            // Show open file dialog box 
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                // Open Config 
                string filename = dlg.FileName;
                List<Object> list = new List<Object>();
                list.Add(filename);
                // The ReadConfig handler reads the flag. The flag has to be 1 by the time that
                // event is handled, or the completion message is not shown, so the text and the
                // flag are set before the request goes out.
                this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "配置文件导入中...";
                this.iniConfigflag = 1;
                this.myParent.Client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_CONFIG_READ, list));
            }
        }
        private void Default_Click(object sender, RoutedEventArgs e)
        {
            string hit = "警告:选择默认配置后当前飞控所有参数将恢复出厂设置！！！\n";
            hit += "是否将飞控当前所有参数将恢复出厂设置?"; 
            // Only a Yes answer to the warning starts the reset; No leaves the flag and the text
            // unchanged.
            MessageBoxResult resultMessage = MessageBox.Show(hit, "默认配置", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (resultMessage == MessageBoxResult.Yes)
            {
                this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "正在恢复出厂设置...";
                // Completion is reported through ReadConfig or ReadConfigFail events, and the flag
                // value 2, set before the request goes out, tells it apart from an import.
                this.iniConfigflag = 2;
                // Unlike import and export, this request carries no argument list.
                this.myParent.Client.excuteAction(new ProxyAction(ProxyActionType.Type.ACTION_CONFIG_DEFAULT));
            } 
        }
        /// <summary>
        /// 配置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onConfigEvent(object sender, ProxyEvent e)
        {
            // Read results serve both import and reset, so the flag picks the text: 1 for import,
            // 2 for reset. While the flag is still 0, these events leave the text as it was, and
            // event types not listed here are ignored.
            switch (e.getType())
            {
                case ProxyEventType.Type.QUAROFEN_CONFIG_READ_OK:   //参数导入
                    if (1 == this.iniConfigflag)
                    {
                        this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "导入完成";
                    }
                    if (2 == this.iniConfigflag)
                    {
                        this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "恢复出厂设置完成";
                    }
                    break;
                case ProxyEventType.Type.QUAROFEN_CONFIG_READ_FALUT:   //参数导入失败
                    if (1 == this.iniConfigflag)
                    {
                        this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "导入失败";
                    }
                    if (2 == this.iniConfigflag)
                    {
                        this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "恢复出厂设置失败";
                    }
                    break;
                // The export result is shown whatever value the flag holds.
                case ProxyEventType.Type.QUAROFEN_CONFIG_WRITE_OK:  //参数导出
                    this.myParent.ForeGround.ToolPage.rwConfigItem.Hit = "导出完成";
                    break;

            }
        }

    }
}
