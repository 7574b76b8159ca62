/*
 * Code-behind for a page that edits power warning settings and power calibration. Its controls are
 * bound two-way to the Volate object under the grandparent's ForeGround.AdvancePage, so radio
 * buttons and text boxes write straight into that model and show its warning colors. Each numeric
 * text box gets the shared Inputlimit checks: PreviewKeyDown drops Space, KeyDown passes the key
 * through TextInputNum_Decimal, and TextChanged colors the value against its range. The calibrate
 * button turns the typed power into an offset against the background Apu2 reading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using UserInterface.TextInputIimit;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// AdvancePowerContent.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancePowerContent : Page
    {
        /// <summary>
        /// One Inputlimit serves all three text boxes; it holds only its two brushes, so sharing it
        /// carries no per-box state.
        /// </summary>
        private Inputlimit AdvancePagePowerTextbox = new Inputlimit();
        private AdvancePage myParent;
        public AdvancePowerContent(AdvancePage myParent)
        {
            // Must be set before initBinding, which reaches the model through
            // myParent.myParent.ForeGround.
            this.myParent = myParent;
            InitializeComponent();
            // Bindings need the named controls that InitializeComponent creates, so both setup
            // calls come after it.
            initBinding();
            initTextBoxSeting();
        }

        /// <summary>
        /// 初始化文本框
        /// </summary>
        private void initTextBoxSeting()
        {
            // Turns off the input method for the three editable numeric boxes.
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this.CaliPower, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this.PowerWarningValue, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this.PowerWarningValue2, false);
        }

        private void initBinding()
        {
            Binding Bind = new Binding();

            // PowerWarningOn and PowerWarningOff are bound to VolateState and UnVolateState
            // respectively, so checking a radio button writes its flag into the model.
            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("VolateState");
            Bind.Mode = BindingMode.TwoWay;
            PowerWarningOn.SetBinding(RadioButton.IsCheckedProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("UnVolateState");
            Bind.Mode = BindingMode.TwoWay;
            PowerWarningOff.SetBinding(RadioButton.IsCheckedProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("WarningVolate");
            Bind.Mode = BindingMode.TwoWay;
            PowerWarningValue.SetBinding(TextBox.TextProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("WarningVolateSerious");
            Bind.Mode = BindingMode.TwoWay;
            PowerWarningValue2.SetBinding(TextBox.TextProperty, Bind);

            // Foreground is bound to the Color of each value's own color object so the model can
            // recolor the text. Because the mode is two-way, a direct Foreground assignment by
            // TextInputNull_Decimal is passed back into that Color.
            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate.WarningVolateColor;
            Bind.Path = new PropertyPath("Color");
            Bind.Mode = BindingMode.TwoWay;
            PowerWarningValue.SetBinding(TextBox.ForegroundProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate.WarningVolateSeriousColor;
            Bind.Path = new PropertyPath("Color");
            Bind.Mode = BindingMode.TwoWay;
            PowerWarningValue2.SetBinding(TextBox.ForegroundProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("LEDWarning");
            Bind.Mode = BindingMode.TwoWay;
            LEDWarning.SetBinding(RadioButton.IsCheckedProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("LEDWarningLand");
            Bind.Mode = BindingMode.TwoWay;
            LEDWarningANDLoad.SetBinding(RadioButton.IsCheckedProperty, Bind);

            Bind = new Binding();
            Bind.Source = myParent.myParent.ForeGround.AdvancePage.Volate;
            Bind.Path = new PropertyPath("CaiafterVolate");
            Bind.Mode = BindingMode.TwoWay;
            // Nothing in this page writes the label, so only the model-to-label direction of this
            // binding is used.
            CurrentPower.SetBinding(Label.ContentProperty, Bind);
        }

        private void InputCaiPower_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Offset = typed value − Apu2.Volate.Volate / 100. Example: typing 12.5 with a raw
                // reading of 1200 gives 12.5 − 12.0 = 0.5, stored as "0.5". Text that does not
                // parse throws, and the empty catch leaves CaiVolate unchanged.
                myParent.myParent.ForeGround.AdvancePage.Volate.CaiVolate = Convert.ToString(Convert.ToDouble(this.CaliPower.Text) - myParent.myParent.getBackgroundData().Apu2.Volate.Volate / 100.0f);
            }
            catch
            {
            }
        }

        private void CaliPower_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Ranges are 0 to 60 for calibration, 3.5 to 4 for the first warning and 3.0 to 4.0
            // for the second. Each call passes at least one double bound, so the double overload
            // runs and a leading "." becomes "0.".
            this.AdvancePagePowerTextbox.TextInputNull_Decimal(sender, e, this.CaliPower, 60.0, 0.0);
        }

        private void PowerWarningValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The int 4 is widened to double, because 3.5 rules out the int overload.
            this.AdvancePagePowerTextbox.TextInputNull_Decimal(sender, e, this.PowerWarningValue, 4, 3.5);
        }

        private void PowerWarningValue2_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.AdvancePagePowerTextbox.TextInputNull_Decimal(sender, e, this.PowerWarningValue2, 4.0, 3.0);
        }

        private void CaliPower_KeyDown(object sender, KeyEventArgs e)
        {
            this.AdvancePagePowerTextbox.TextInputNum_Decimal(sender, e);
        }

        private void CaliPower_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is marked handled in the preview phase, before the KeyDown filter sees it.
            if (e.Key == Key.Space)
            {
                //阻止空格输入
                e.Handled = true;
            }
        }

        private void PowerWarningValue_KeyDown(object sender, KeyEventArgs e)
        {
            this.AdvancePagePowerTextbox.TextInputNum_Decimal(sender, e);
        }

        private void PowerWarningValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                //阻止空格输入
                e.Handled = true;
            }
        }

        private void PowerWarningValue2_KeyDown(object sender, KeyEventArgs e)
        {
            this.AdvancePagePowerTextbox.TextInputNum_Decimal(sender, e);
        }

        private void PowerWarningValue2_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                //阻止空格输入
                e.Handled = true;
            }
        }

        private void PowerWarningValue2_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void PowerWarningValue_LostFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
