/*
 * Code-behind for a page that edits two protection settings, a time and a height. Each setting has
 * a radio button, a text box and a text colour, all bound to the Protect object reached through
 * the parent page's own parent. Key and text-change handlers pass input through a shared
 * Inputlimit instance, and Space is swallowed before it reaches either box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using UserInterface.TextInputIimit;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// AdvanceProtectContent.xaml 的交互逻辑
    /// </summary>
    public partial class AdvanceProtectContent : Page
    {
        private AdvancePage myParent;
        /// <summary>
        /// One Inputlimit instance serves both text boxes, which are told apart by the sender and
        /// control passed to it.
        /// </summary>
        Inputlimit AdvancePageProtectTextbox = new Inputlimit();
        /// <summary>
        /// InitializeComponent must run before initBinding, which uses the named controls it
        /// creates. myParent must be stored first because every binding source is reached through
        /// it.
        /// </summary>
        public AdvanceProtectContent(AdvancePage myParent)
        {
            this.myParent = myParent;
            InitializeComponent();
            initBinding();
            initTextBoxSeting();
        }

        private void initTextBoxSeting()
        {

            // Disabling the input method makes keystrokes reach these boxes directly instead of
            // going through IME composition.
            InputMethod.SetIsInputMethodEnabled(ProtectTime, false);
            InputMethod.SetIsInputMethodEnabled(ProtectHeight, false);
        }

        private void initBinding()
        {
            // The two-way bindings push radio and text edits back to Protect and also show changes
            // made there.
            ProtectTimeState.SetBinding(RadioButton.IsCheckedProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Protect,
                Path = new PropertyPath("ProtectTimeState"),
                Mode = BindingMode.TwoWay,
            });

            ProtectHeightState.SetBinding(RadioButton.IsCheckedProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Protect,
                Path = new PropertyPath("ProtectHeightState"),
                Mode = BindingMode.TwoWay,
            });

            ProtectHeight.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Protect,
                Path = new PropertyPath("ProtectHeight"),
                Mode = BindingMode.TwoWay,
            });
            ProtectTime.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Protect,
                Path = new PropertyPath("ProtectTime"),
                Mode = BindingMode.TwoWay,
            });
            // The colour bindings use the colour objects themselves as their source. If
            // ProtectHeightColor or ProtectTimeColor is later replaced on Protect, the binding
            // does not follow; only changes to the Color property reach the text.
            ProtectHeight.SetBinding(TextBox.ForegroundProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.AdvancePage.Protect.ProtectHeightColor,
                                    Path = new PropertyPath("Color"),
                                    Mode = BindingMode.TwoWay,
                                });
            ProtectTime.SetBinding(TextBox.ForegroundProperty, new Binding
                                {
                                    Source = myParent.myParent.ForeGround.AdvancePage.Protect.ProtectTimeColor,
                                    Path = new PropertyPath("Color"),
                                    Mode = BindingMode.TwoWay,
                                });
        }

        private void ProtectTime_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageProtectTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// PreviewKeyDown runs before KeyDown, so marking Space handled here stops the KeyDown
        /// handler from receiving it.
        /// </summary>
        private void ProtectTime_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void ProtectHeight_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageProtectTextbox.TextInputNum(sender, e);
        }

        private void ProtectHeight_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void ProtectTime_TextChanged(object sender, TextChangedEventArgs e)
        {
            AdvancePageProtectTextbox.TextInputNull_Decimal(sender, e, ProtectTime, 180, 5);
        }

        private void ProtectHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            AdvancePageProtectTextbox.TextInputNull_Decimal(sender, e, ProtectHeight, 50, 20);
        }

        private void ProtectTime_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void ProtectHeight_LostFocus(object sender, RoutedEventArgs e)
        {

        }

    }
}
