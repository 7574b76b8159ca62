/*
 * Code-behind for a magnetic calibration page: two radio buttons choose level or three-axis
 * calibration, a button starts it, and a progress bar, a label and the button text follow the
 * Magnetic model. Starting disables the radio buttons. A one-shot 3 s timer then polls the IMU's
 * magnetic state and re-arms itself until the state is idle, done or failed, or until ten firings
 * have passed, and then enables the buttons again. Hovering over a radio button shows its hint
 * page in the parent's hint frame.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.IO.Ports;
using System.IO;
using System.Timers;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageMagneticContent.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageMagneticContent : Page
    {
        private BasePage myParent;
        /// <summary>
        /// The hint pages are built once per page and reused on every hover.
        /// </summary>
        private BasePageThreeMagneticHit ThreeMagneticHit;
        private BasePageTwoMagneticHit TwoMagneticHit;

        private System.Timers.Timer IsChangeEnableReflushTimer;

        /// <summary>
        /// Counts the remaining timer firings before the radio buttons are re-enabled regardless of
        /// state. It is reset to 10 whenever they are re-enabled.
        /// </summary>
        int time = 10;
        public BasePageMagneticContent()
        {
            InitializeComponent();
        }

        public BasePageMagneticContent(BasePage myParent)
        {
            this.myParent = myParent;
            ThreeMagneticHit = new BasePageThreeMagneticHit();
            TwoMagneticHit = new BasePageTwoMagneticHit();
            // InitializeComponent must come before initBinding. The timer must exist before
            // MagneticStart_Click can run, because the click reads its Enabled flag.
            InitializeComponent();
            initBinding();
            IsChangeEnableTimerInit();
        }

        private void initBinding()
        {
            LevelCai.SetBinding(RadioButton.IsCheckedProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                                    Path = new PropertyPath("LevelCali"),
                                    Mode = BindingMode.TwoWay,
                                });

            ThreeAxCai.SetBinding(RadioButton.IsCheckedProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                                    Path = new PropertyPath("ThreeAxis"),
                                    Mode = BindingMode.TwoWay,
                                });

            // These enable bindings set no Mode, so they use the IsEnabled default and only carry
            // IsChangeEnable to the buttons.
            LevelCai.SetBinding(RadioButton.IsEnabledProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                Path = new PropertyPath("IsChangeEnable"),
            });

            ThreeAxCai.SetBinding(RadioButton.IsEnabledProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                Path = new PropertyPath("IsChangeEnable"),
            });

            MagnecticProgress.SetBinding(ProgressBar.ValueProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                                    Path = new PropertyPath("CaliStateProcess"),
                                });

            MagneticStateShow.SetBinding(Label.ContentProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                                    Path = new PropertyPath("MagneticHit"),
                                });

            MagneticStart.SetBinding(Button.ContentProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.BasePage.Magnetic,
                                    Path = new PropertyPath("MagneticButton"),
                                });
        }

        private void LevelCai_Checked(object sender, RoutedEventArgs e)
        {
            // The bar's range follows the selected type, 0 to 4 here and 0 to 6 for three-axis, so
            // CaliStateProcess is shown against the matching maximum.
            MagnecticProgress.Minimum = 0;
            MagnecticProgress.Maximum = 4;

            myParent.myParent.ForeGround.BasePage.Magnetic.Calitype = 0;
        }

        private void ThreeAxCai_Checked(object sender, RoutedEventArgs e)
        {
            MagnecticProgress.Minimum = 0;
            MagnecticProgress.Maximum = 6;

            myParent.myParent.ForeGround.BasePage.Magnetic.Calitype = 1;
        }

        private void MagneticStart_Click(object sender, RoutedEventArgs e)
        {
            // BeginCali is written as 1 and then straight back to 0, so it rests at 0 and each
            // click writes the 1 again.
            myParent.myParent.ForeGround.BasePage.Magnetic.BeginCali = 1;
            myParent.myParent.ForeGround.BasePage.Magnetic.BeginCali = 0;
            myParent.myParent.ForeGround.BasePage.Magnetic.IsChangeEnable = false;

            // A click while the timer is already running leaves its countdown and the remaining
            // firings untouched.
            if (!IsChangeEnableReflushTimer.Enabled)
            {
                IsChangeEnableReflushTimerRestart();
            }
        }

        private void ThreeAxCai_MouseEnter(object sender, MouseEventArgs e)
        {
            myParent.MagneticHitFrame.Navigate(ThreeMagneticHit);
        }

        private void ThreeAxCai_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving either button returns the frame to the parent's general MagneticHit page.
            myParent.MagneticHitFrame.Navigate(myParent.MagneticHit);
        }
        private void IsChangeEnableTimerInit()
        {
            IsChangeEnableReflushTimer = new System.Timers.Timer(3000);
            IsChangeEnableReflushTimer.Elapsed += IsChangeEnableReflushTimerCycle;
            // With AutoReset false, each Start produces one Elapsed event, and the handler decides
            // whether to start the timer again.
            IsChangeEnableReflushTimer.AutoReset = false;
            IsChangeEnableReflushTimer.Enabled = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread, since no SynchronizingObject is set. Trace: time starts at
        /// 10 and is decremented first. Firings one to nine check the state and re-arm while it is
        /// busy, and the tenth brings time to 0 and re-enables the buttons, at most about 30 s
        /// after the click.
        /// </summary>
        private void IsChangeEnableReflushTimerCycle(Object source, ElapsedEventArgs e)
        {
            time--;
            if (time > 0)
            {
                if (myParent.myParent.getBackgroundData().Imu.Magnetic.MagneticState == MagState.MAG_CMD_IDLE ||
                    myParent.myParent.getBackgroundData().Imu.Magnetic.MagneticState == MagState.MAG_CMD_DONE ||
                    myParent.myParent.getBackgroundData().Imu.Magnetic.MagneticState == MagState.MAG_CMD_FAIL)
                {
                    time = 10;
                    myParent.myParent.ForeGround.BasePage.Magnetic.IsChangeEnable = true;
                }
                else
                {
                    IsChangeEnableReflushTimerRestart();
                }
            }
            else
            {
                time = 10;
                myParent.myParent.ForeGround.BasePage.Magnetic.IsChangeEnable = true;
            }
        }

        public void IsChangeEnableReflushTimerRestart()      //重新启动定时
        {
            // Stop followed by Start restarts the full 3000 ms interval rather than continuing a
            // partial one.
            IsChangeEnableReflushTimer.Stop();
            IsChangeEnableReflushTimer.Start();
        }

        private void LevelCai_MouseEnter(object sender, MouseEventArgs e)
        {
            myParent.MagneticHitFrame.Navigate(TwoMagneticHit);
        }

        private void LevelCai_MouseLeave(object sender, MouseEventArgs e)
        {
            myParent.MagneticHitFrame.Navigate(myParent.MagneticHit);
        }
    }
}
