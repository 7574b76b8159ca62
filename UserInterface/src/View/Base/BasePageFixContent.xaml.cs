/*
 * Code-behind for a WPF page where the user edits fixed position values: three IMU boxes
 * (ImuPosX/Y/Z), three RTK boxes (RTKPosX/Y/Z) and an angle box (RTKPosA). The constructor that
 * takes a BasePage stores it, builds the XAML tree, binds every box two-way to the FixGnsPos
 * object reached through myParent.myParent.ForeGround.BasePage, and then turns off input methods.
 * At edit time, PreviewKeyDown blocks Space, KeyDown passes keys to a shared Inputlimit helper,
 * and TextChanged passes each box with its bounds to the same helper. Hovering over a group
 * navigates the parent's fixHitFrame to a matching hint page and shows one of three overlay
 * elements; leaving restores the parent's default hint and the POSH overlay.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using UserInterface.TextInputIimit;
using UserInterface.View.Base.BasePageGNSFixHit;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageFixContent.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageFixContent : Page
    {
        /// <summary>
        /// Hint pages are created once per page instance and reused on every hover, so any state
        /// they hold persists between hovers.
        /// </summary>
        BasePageFixIMUDirectionHit IMUDirectionHit = new BasePageFixIMUDirectionHit();
        BasePageFixDGNSAHit DGNSAHit = new BasePageFixDGNSAHit();
        BasePageFixIMDGNSHit DGNSHit = new BasePageFixIMDGNSHit();
        /// <summary>
        /// One Inputlimit instance serves all seven boxes' key and text handlers.
        /// </summary>
        Inputlimit BasePageFixTextbox = new Inputlimit();
        /// <summary>
        /// Set only by the BasePage constructor; the hover handlers and initBinding dereference it
        /// through fixHitFrame, FixHit and myParent.ForeGround.
        /// </summary>
        private BasePage myParent;

        /// <summary>
        /// Builds only the visual tree: no bindings, no input-method settings, and myParent stays
        /// null, so the hover handlers need the other constructor.
        /// </summary>
        public BasePageFixContent()
        {
            InitializeComponent();
        }

        public BasePageFixContent(BasePage myParent)
        {
            this.myParent=myParent;
            InitializeComponent();
            // initBinding must run after InitializeComponent, because the named TextBoxes it binds
            // are created there, and after myParent is assigned, because every binding source is
            // reached through it.
            initBinding();
            initTextBoxSeting();
        }

        /// <summary>
        /// 关闭文本框输入法
        /// </summary>
        private void initTextBoxSeting()
        {
            // Turning off the input method for each of the seven boxes keeps typing as plain key
            // events, so the KeyDown and PreviewKeyDown filters below see each character.
            InputMethod.SetIsInputMethodEnabled(ImuPosX, false);
            InputMethod.SetIsInputMethodEnabled(ImuPosY, false);
            InputMethod.SetIsInputMethodEnabled(ImuPosZ, false);
            InputMethod.SetIsInputMethodEnabled(RTKPosX, false);
            InputMethod.SetIsInputMethodEnabled(RTKPosY, false);
            InputMethod.SetIsInputMethodEnabled(RTKPosZ, false);
            InputMethod.SetIsInputMethodEnabled(RTKPosA, false);
        }

        /// <summary>
        /// 初始化绑定数据
        /// </summary>
        private void initBinding()
        {
            // Text bindings write back to FixGnsPos when the box loses focus, which is the default
            // update trigger for TextBox.Text; IMU X, Y and Z map to GnsX, GnsY and GnsZ.
            ImuPosX.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsX"), Mode = BindingMode.TwoWay });
            ImuPosY.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsY"), Mode = BindingMode.TwoWay });
            ImuPosZ.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsZ"), Mode = BindingMode.TwoWay });

            // Source is the per-axis colour object read once here, so later changes to that
            // object's Color update the box, but putting a different object in GnsXColor does not
            // rebind.
            ImuPosX.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.GnsXColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
            ImuPosY.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.GnsYColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
            ImuPosZ.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.GnsZColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });

            // The angle box takes its text from GnsA and its colour from GnsAColor, while the RTK
            // position boxes use the Dgns properties below.
            RTKPosA.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsA"), Mode = BindingMode.TwoWay });

            RTKPosX.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DgnsX"), Mode = BindingMode.TwoWay });
            RTKPosY.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DgnsY"), Mode = BindingMode.TwoWay });
            RTKPosZ.SetBinding(TextBox.TextProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DgnsZ"), Mode = BindingMode.TwoWay });

            RTKPosA.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.GnsAColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });

            RTKPosX.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.DGnsXColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
            RTKPosY.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.DGnsYColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
            RTKPosZ.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos.DGnsZColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });

            // All three IMU boxes share one GnsUsingFlag, so they are enabled or disabled
            // together.
            ImuPosX.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsUsingFlag"), Mode = BindingMode.TwoWay });
            ImuPosY.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsUsingFlag"), Mode = BindingMode.TwoWay });
            ImuPosZ.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("GnsUsingFlag"), Mode = BindingMode.TwoWay });

            // The RTK X, Y and Z boxes share DgnsUsingFlag.
            RTKPosX.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DgnsUsingFlag"), Mode = BindingMode.TwoWay });
            RTKPosY.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DgnsUsingFlag"), Mode = BindingMode.TwoWay });
            RTKPosZ.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DgnsUsingFlag"), Mode = BindingMode.TwoWay });

            // The heading angle is enabled by DoubleAntennaUsingFlag alone. It can be editable
            // while the RTK position boxes are disabled, and the reverse.
            RTKPosA.SetBinding(TextBox.IsEnabledProperty, new Binding() { Source = myParent.myParent.ForeGround.BasePage.FixGnsPos, Path = new PropertyPath("DoubleAntennaUsingFlag"), Mode = BindingMode.TwoWay });
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosX_KeyDown(object sender, KeyEventArgs e)
        {
            // Key filtering lives in Inputlimit.TextInputNumSInt; every box's KeyDown calls it the
            // same way, so changing which keys it accepts affects all seven boxes.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosX_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is stopped in the tunnelling preview event, before the TextBox handles it as
            // text input, where a bubbling KeyDown handler would not reliably see it.
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The box is passed with the bounds 1000 and -1000, upper first; the same pair is used
            // for every IMU and RTK position box.
            BasePageFixTextbox.TextInputNull_S(sender, e, this.ImuPosX, 1000, (-1000));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosX_LostFocus(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosY_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key filter as ImuPosX.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosY_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosY_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same ±1000 bounds as ImuPosX, applied to ImuPosY.
            BasePageFixTextbox.TextInputNull_S(sender, e, this.ImuPosY, 1000, (-1000));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosY_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosZ_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key filter as the other position boxes.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosZ_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosZ_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same ±1000 bounds, applied to ImuPosZ.
            BasePageFixTextbox.TextInputNull_S(sender, e, this.ImuPosZ, 1000, (-1000));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void ImuPosZ_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // RTK position boxes use the same ±1000 bounds as the IMU boxes.
            BasePageFixTextbox.TextInputNull_S(sender, e, this.RTKPosX, 1000, (-1000));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosY_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePageFixTextbox.TextInputNull_S(sender, e, this.RTKPosY, 1000, (-1000));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosZ_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePageFixTextbox.TextInputNull_S(sender, e, this.RTKPosZ, 1000, (-1000));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosA_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The angle box is bounded to 180 and -180 instead of ±1000.
            BasePageFixTextbox.TextInputNull_S(sender, e, this.RTKPosA, 180, (-180));
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosX_KeyDown(object sender, KeyEventArgs e)
        {
            // RTK boxes reuse the same key filter as the IMU boxes.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosX_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosY_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key filter as RTKPosX.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosY_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosZ_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key filter as RTKPosX.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosZ_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosA_KeyDown(object sender, KeyEventArgs e)
        {
            // The angle box shares the position boxes' key filter, so it accepts the same keys.
            BasePageFixTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosA_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosX_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosY_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 文本位置输入限制事件
        /// </summary>
        private void RTKPosZ_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// IMU位置提示互锁显示
        /// </summary>
        private void GroupBox_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering the IMU group shows the IMU hint page in the parent's frame and makes POSH
            // the only visible overlay.
            myParent.fixHitFrame.Navigate(this.IMUDirectionHit);
            POSHDGNS.Visibility = Visibility.Hidden;
            POSH.Visibility = Visibility.Visible;
            POSHDGNSA.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// IMU位置提示互锁显示
        /// </summary>
        private void GroupBox_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving restores the parent's default hint page; POSH stays visible, so the IMU
            // overlay is also the resting state.
            myParent.fixHitFrame.Navigate(myParent.FixHit);
            POSHDGNS.Visibility = Visibility.Hidden;
            POSH.Visibility = Visibility.Visible;
            POSHDGNSA.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Entering the DGNS panel shows the DGNS hint page and makes POSHDGNS the only visible
        /// overlay.
        /// </summary>
        private void DGNSStackPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            myParent.fixHitFrame.Navigate(DGNSHit);
            POSHDGNS.Visibility = Visibility.Visible;
            POSH.Visibility = Visibility.Hidden;
            POSHDGNSA.Visibility = Visibility.Hidden;
        }
        private void DGNSStackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the same resting state as leaving the IMU group: default hint page with
            // only POSH visible.
            myParent.fixHitFrame.Navigate(myParent.FixHit);
            POSH.Visibility = Visibility.Visible;
            POSHDGNS.Visibility = Visibility.Hidden;
            POSHDGNSA.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Leaving the angle panel returns to the same resting state as the other MouseLeave
        /// handlers.
        /// </summary>
        private void DGNSAStackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            myParent.fixHitFrame.Navigate(myParent.FixHit);
            POSH.Visibility = Visibility.Visible;
            POSHDGNS.Visibility = Visibility.Hidden;
            POSHDGNSA.Visibility = Visibility.Hidden;
        }
        private void DGNSAStackPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering the angle panel shows the angle hint page and makes POSHDGNSA the only
            // visible overlay.
            myParent.fixHitFrame.Navigate(DGNSAHit);
            POSHDGNSA.Visibility = Visibility.Visible;
            POSH.Visibility = Visibility.Hidden;
            POSHDGNS.Visibility = Visibility.Hidden;
        }
    }
}
