/*
 * Shows the main drone page by binding its named controls to data objects reached through the
 * owning window, then passes button clicks on to whoever listens. The constructor stores the
 * owning window and lets InitializeComponent create the controls. Only then does it run the two
 * binding routines, which read their sources from myParent.ForeGround.MainPage. Buttons show
 * position, calibration, gain, limit, type, spraying and protection values, and each of the eight
 * remote-control channels feeds both a slider and a text box. Each click handler only re-raises
 * its event with the original sender and arguments, so a click changes no data on this page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using DroneDataLibary;
using System.Windows.Media.Effects;

namespace UserInterface.View.Main
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Owning window, assigned once in the constructor; both binding routines dereference it,
        /// so it must be non-null before they run.
        /// </summary>
        public MainWindow myParent;

        public MainPage(MainWindow myParent)
        {
            // Assigned before the binding calls because they read every source through this field;
            // a null window would throw a NullReferenceException inside imuInitBinding.
            this.myParent = myParent;
            // Creates the named controls such as GnsPosX and sliderT; binding before this call
            // would dereference null control fields.
            this.InitializeComponent();
            imuInitBinding();
            apuInitBinding();
        }

        /// <summary>
        /// Binds the position and calibration displays. Each Source is the object held at this
        /// moment, so if ForeGround.MainPage later swaps in a new gnsPos or IMUCai_state object,
        /// these controls stay tied to the old one. Path names are plain strings, so a misspelling
        /// still compiles and only shows up as a runtime binding error, with the button left blank.
        /// </summary>
        private void imuInitBinding()
        {
            // Button content binds one-way by default, and the shown value follows the source only
            // when it raises a property-change notification for GnsX and its siblings.
            GnsPosX.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("GnsX") });
            GnsPosY.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("GnsY") });
            GnsPosZ.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("GnsZ") });
            // DGnsPosA takes its value from GnsA, not from a DGns property like the three controls
            // below it.
            DGnsPosA.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("GnsA") });

            DGnsPosX.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("DGnsX") });
            DGnsPosY.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("DGnsY") });
            DGnsPosZ.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.gnsPos, Path = new System.Windows.PropertyPath("DGnsZ") });
            // Both calibration buttons read the same IMUCai_state object, each through its own
            // state property.
            AccCai.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.IMUCai_state, Path = new System.Windows.PropertyPath("AccCaiState") });
            GryCai.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.IMUCai_state, Path = new System.Windows.PropertyPath("GryCaiState") });
        }

        /// <summary>
        /// Binds the control parameters, remote-control channels and spraying settings the same way
        /// as imuInitBinding, with the same rule that each Source is captured when the binding is
        /// made.
        /// </summary>
        private void apuInitBinding()
        {
            #region 控制参数绑定

            // BaseGain and AttGain use the same property names Pitch, Roll and Yaw, so only the
            // Source decides which gain set a button shows; there is no Vert binding for AttGain.
            BaseGainP.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.BaseGain, Path = new System.Windows.PropertyPath("Pitch") });
            BaseGainR.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.BaseGain, Path = new System.Windows.PropertyPath("Roll") });
            BaseGainY.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.BaseGain, Path = new System.Windows.PropertyPath("Yaw") });
            BaseGainV.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.BaseGain, Path = new System.Windows.PropertyPath("Vert") });

            AttrGainP.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.AttGain, Path = new System.Windows.PropertyPath("Pitch") });
            AttrGainR.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.AttGain, Path = new System.Windows.PropertyPath("Roll") });
            AttrGainY.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.AttGain, Path = new System.Windows.PropertyPath("Yaw") });

            SpeedLimLat.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.speedLimit, Path = new System.Windows.PropertyPath("MaxLatVert") });
            SpeedLimLon.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.speedLimit, Path = new System.Windows.PropertyPath("MaxLonVert") });
            SpeedLimVer.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.speedLimit, Path = new System.Windows.PropertyPath("MaxVerVert") });

            AttLimP.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.attrLimit, Path = new System.Windows.PropertyPath("PitchLimit") });
            AttLimR.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.attrLimit, Path = new System.Windows.PropertyPath("RollLimit") });

            // Type here resolves to this page's control field, which member lookup prefers over
            // System.Type.
            Type.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.droneType, Path = new System.Windows.PropertyPath("SubType") });
            #endregion
            #region 遥控器数值绑定

            // Slider.Value binds two-way by default, so dragging a slider writes the new number
            // back to that channel's Current property.
            sliderT.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel1, Path = new System.Windows.PropertyPath("Current") });
            sliderA.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel2, Path = new System.Windows.PropertyPath("Current") });
            sliderE.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel3, Path = new System.Windows.PropertyPath("Current") });
            sliderR.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel4, Path = new System.Windows.PropertyPath("Current") });
            sliderU.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel5, Path = new System.Windows.PropertyPath("Current") });
            sliderAB.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel6, Path = new System.Windows.PropertyPath("Current") });
            sliderX.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel7, Path = new System.Windows.PropertyPath("Current") });
            sliderS.SetBinding(Slider.ValueProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel8, Path = new System.Windows.PropertyPath("Current") });
            // TextBox.Text is also two-way by default and writes back when the box loses focus. A
            // channel's slider and text box share one Current, so an edit in either one reaches
            // the other only if the source raises change notification. Text that cannot be
            // converted to Current's type leaves the source unchanged.
            textT.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel1, Path = new System.Windows.PropertyPath("Current") });
            textA.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel2, Path = new System.Windows.PropertyPath("Current") });
            textE.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel3, Path = new System.Windows.PropertyPath("Current") });
            textR.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel4, Path = new System.Windows.PropertyPath("Current") });
            textU.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel5, Path = new System.Windows.PropertyPath("Current") });
            textAB.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel6, Path = new System.Windows.PropertyPath("Current") });
            textX.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel7, Path = new System.Windows.PropertyPath("Current") });
            textS.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.rcChannel8, Path = new System.Windows.PropertyPath("Current") });

            #endregion
            #region 喷雾参数设置绑定
            splashSpeed.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.splash, Path = new System.Windows.PropertyPath("SplashSpeed") });
            splashMaxColum.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.splash, Path = new System.Windows.PropertyPath("VelMaxColum") });
            splashMaxRow.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.splash, Path = new System.Windows.PropertyPath("VelMaxRow") });
            splashWidth.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.splash, Path = new System.Windows.PropertyPath("LandWidth") });
            // Protect, volate, lance, LimitH and LimitR each read from their own source objects,
            // not from splash.
            Protect.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.protect, Path = new System.Windows.PropertyPath("State") });
            volate.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.volate, Path = new System.Windows.PropertyPath("Volate") });
            lance.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.lance, Path = new System.Windows.PropertyPath("Lance") });
            LimitH.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.limit, Path = new System.Windows.PropertyPath("Height") });
            LimitR.SetBinding(Button.ContentProperty, new System.Windows.Data.Binding() { Source = myParent.ForeGround.MainPage.limit, Path = new System.Windows.PropertyPath("R") });
            #endregion

        }


        /// <summary>
        /// Raised when a position button is clicked; the sender passed on is the clicked control,
        /// so a subscriber can tell which button fired.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageImuPos;
        private void GnsPos_Click(object sender, RoutedEventArgs e)
        {
            // The null check makes the click do nothing when no handler has subscribed, instead of
            // throwing.
            if (MainPageImuPos != null)
            {
                MainPageImuPos(sender, e);
            }
        }

        /// <summary>
        /// Raised for base gain clicks, passing the sender and arguments through unchanged like
        /// every event below.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageBaseGain;
        private void BaseGain_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageBaseGain != null)
            {
                MainPageBaseGain(sender, e);
            }
        }

        /// <summary>
        /// Raised for advanced gain clicks; any dialog or data change is left to the subscriber.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageAdvGain;
        private void AdvGain_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageAdvGain != null)
            {
                MainPageAdvGain(sender, e);
            }
        }

        /// <summary>
        /// Raised for plane type clicks; the page itself does not touch droneType.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPagePlaneType;
        private void PlaneType_Click(object sender, RoutedEventArgs e)
        {
            if (MainPagePlaneType != null)
            {
                MainPagePlaneType(sender, e);
            }
        }


        /// <summary>
        /// Raised for Faming clicks; the spraying values stay bound one-way here, so any change has
        /// to come through the subscriber updating splash.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageFaming;
        private void Faming_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageFaming != null)
            {
                MainPageFaming(sender, e);
            }
        }

        /// <summary>
        /// Raised for Protect clicks; the Protect button's shown State changes only if the
        /// subscriber updates the protect source.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageProtect;
        private void Protect_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageProtect != null)
            {
                MainPageProtect(sender, e);
            }
        }

        /// <summary>
        /// Raised for Power clicks.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPagePower;
        private void Power_Click(object sender, RoutedEventArgs e)
        {
            if (MainPagePower != null)
            {
                MainPagePower(sender, e);
            }
        }

        /// <summary>
        /// Raised for Folow clicks.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageFolow;
        private void Folow_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageFolow != null)
            {
                MainPageFolow(sender, e);
            }
        }

        /// <summary>
        /// Raised for Limit clicks; the displayed Height and R refresh only through the limit
        /// source.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageLimit;
        private void Limit_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageLimit != null)
            {
                MainPageLimit(sender, e);
            }
        }

        /// <summary>
        /// Raised for accelerometer calibration clicks; AccCai shows AccCaiState, which updates
        /// only when IMUCai_state notifies a change.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageAccCai;
        private void AccCai_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageAccCai != null)
            {
                MainPageAccCai(sender, e);
            }
        }

        /// <summary>
        /// Raised for gyro calibration clicks, the counterpart of MainPageAccCai, with GryCai
        /// showing GryCaiState from the same IMUCai_state source.
        /// </summary>
        public event EventHandler<RoutedEventArgs> MainPageGryCai;
        private void GryCai_Click(object sender, RoutedEventArgs e)
        {
            if (MainPageGryCai != null)
            {
                MainPageGryCai(sender, e);
            }
        }


    }
}
