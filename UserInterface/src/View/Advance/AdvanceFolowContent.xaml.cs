/*
 * Code-behind for a page with a lance on/off choice, a numeric lance gain box and a laser height
 * readout. The constructor stores the parent page, loads the XAML and binds the controls to the
 * Lance object reached through the parent's parent. It then restricts text input in the gain box.
 * Turning the lance on shows the laser height controls and turning it off hides them, while the
 * key and text handlers limit what can be typed into the gain box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using UserInterface.TextInputIimit;
using System.Windows.Input;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// AdvanceFolowContent.xaml 的交互逻辑
    /// </summary>
    public partial class AdvanceFolowContent : Page
    {
        private AdvancePage myParent = null;
        private Inputlimit AdvancePageFolowTextbox = new Inputlimit();
        /// <summary>
        /// InitializeComponent must run before initBinding so the named controls exist. myParent
        /// must be set before it too, because initBinding reads myParent.myParent to find the
        /// binding source.
        /// </summary>
        public AdvanceFolowContent(AdvancePage myParent)
        {
            this.myParent = myParent;
            InitializeComponent();
            initBinding();
            initTextBoxSeting();
        }
        private void initTextBoxSeting()
        {
            // With the input method editor turned off, text reaches LanceValue only through
            // ordinary key input, which the key handlers below can filter.
            InputMethod.SetIsInputMethodEnabled(LanceValue, false);

        }
        private void initBinding()
        {
            this.LanceOpen.SetBinding(RadioButton.IsCheckedProperty, new Binding()
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Lance,
                Path = new PropertyPath("LanceState"),
                Mode = BindingMode.TwoWay
            });
            this.LanceClose.SetBinding(RadioButton.IsCheckedProperty, new Binding()
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Lance,
                Path = new PropertyPath("UnLanceState"),
                Mode = BindingMode.TwoWay
            });
            this.LanceValue.SetBinding(TextBox.TextProperty, new Binding()
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Lance,
                Path = new PropertyPath("LanceGain"),
                Mode = BindingMode.TwoWay
            });
            // The source is the LanceGainColor object as it is at this moment. The text colour
            // follows that object's Color property but not a later replacement of LanceGainColor
            // itself.
            this.LanceValue.SetBinding(TextBox.ForegroundProperty, new Binding()
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Lance.LanceGainColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });
            this.LaserHeight.SetBinding(Label.ContentProperty, new Binding()
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Lance,
                Path = new PropertyPath("LaserHeight"),
                Mode = BindingMode.TwoWay
            });
        }

        private void LanceOpen_Checked(object sender, RoutedEventArgs e)
        {
            LaserHeightLabel.Visibility = System.Windows.Visibility.Visible;
            LaserHeightCm.Visibility = System.Windows.Visibility.Visible;
            LaserHeight.Visibility = System.Windows.Visibility.Visible;
        }

        private void LanceClose_Checked(object sender, RoutedEventArgs e)
        {
            // Hidden keeps the space these controls occupy, so the layout does not shift when the
            // lance is turned off.
            LaserHeightLabel.Visibility = System.Windows.Visibility.Hidden;
            LaserHeightCm.Visibility = System.Windows.Visibility.Hidden;
            LaserHeight.Visibility = System.Windows.Visibility.Hidden;
        }

        private void LanceValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            AdvancePageFolowTextbox.TextInputNull_Decimal(sender, e, LanceValue, 200,10);
        }

        private void LanceValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown runs before KeyDown, so handling Space here stops it before the
            // TextBox or LanceValue_KeyDown sees it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;     //屏蔽键盘空格
            }

        }

        private void LanceValue_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageFolowTextbox.TextInputNum(sender, e);
        }

        private void LanceValue_LostFocus(object sender, RoutedEventArgs e)
        {

        }
    }
}
