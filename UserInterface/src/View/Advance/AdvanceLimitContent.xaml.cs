/*
 * Connects two text boxes and two radio buttons to the Limit object reached through the owning
 * AdvancePage, so edits flow both ways between the controls and that object. Each box's text
 * colour follows a colour object on Limit. Input is filtered in three stages: spaces are dropped
 * in PreviewKeyDown, KeyDown goes to the shared Inputlimit helper, and every text change is passed
 * to that helper with a pair of numbers for that box.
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
    /// AdvanceLimitContent.xaml 的交互逻辑
    /// </summary>
    public partial class AdvanceLimitContent : Page
    {
        /// <summary>
        /// One helper instance serves both boxes; the target box is passed in on each call.
        /// </summary>
        Inputlimit AdvancePageLimitTextbox = new Inputlimit();
    
        private AdvancePage myParent;
        #region 初始化
        public AdvanceLimitContent(AdvancePage myParent)
        {
            // The parent is stored first because initBinding reads the binding source through it.
            this.myParent = myParent;
            InitializeComponent();
            // Binding must follow InitializeComponent, since the named controls exist only after
            // it.
            initBinding();
            initTextBoxSeting();
        }

        private void initTextBoxSeting()
        {
            // With the input method off, composed text cannot be entered into these boxes, leaving
            // only direct key input for the helper to filter.
            InputMethod.SetIsInputMethodEnabled(LimitHeight, false);
            InputMethod.SetIsInputMethodEnabled(LimitLength, false);
        }
        #region 数据绑定
        private void initBinding()
        {
            // The two radio buttons bind to separate properties, so keeping LimitState and
            // UnLimitState opposite is left to Limit.
            LimitHeightState.SetBinding(RadioButton.IsCheckedProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Limit, Path = new PropertyPath("LimitState"), Mode = BindingMode.TwoWay });
            UnLimitHeightState.SetBinding(RadioButton.IsCheckedProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Limit, Path = new PropertyPath("UnLimitState"), Mode = BindingMode.TwoWay });

            LimitHeight.SetBinding(TextBox.TextProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Limit, Path = new PropertyPath("LimitHeight"), Mode = BindingMode.TwoWay });
            LimitLength.SetBinding(TextBox.TextProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Limit, Path = new PropertyPath("LimitLength"), Mode = BindingMode.TwoWay });

            // Each box's Foreground is bound two-way to the Color of its own colour object on
            // Limit.
            LimitHeight.SetBinding(TextBox.ForegroundProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Limit.LimitHeightColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
            LimitLength.SetBinding(TextBox.ForegroundProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Limit.LimitLengthColor, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });

        }
        #endregion
        #endregion

        #region 高度限制
        private void LimitHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Height uses the pair 120 and 10.
            AdvancePageLimitTextbox.TextInputNull_Decimal(sender, e, LimitHeight, 120, 10);
        }
        private void LimitHeight_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageLimitTextbox.TextInputNum(sender, e);
        }

        private void LimitHeight_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handling Space at the preview stage stops it before the TextBox inserts it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        
        #endregion

        #region 水平经度限制

        private void LimitLength_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Length uses the pair 2000 and 10.
            AdvancePageLimitTextbox.TextInputNull_Decimal(sender, e, LimitLength, 2000, 10);
        }

        private void LimitLength_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageLimitTextbox.TextInputNum(sender, e);
        }

        private void LimitLength_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion

    }
}
