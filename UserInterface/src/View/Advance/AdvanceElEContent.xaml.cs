/*
 * Binds the advanced page's ELE radio buttons, calibration button and label to the shared Ele
 * model and turns calibration button clicks into requested states. A click reads EleCaiState from
 * the background data and writes the next request into the foreground Ele.ELECailState.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// ELE value and power ESC calibration of the advanced page.
    /// </summary>
    public partial class AdvanceElEContent : Page
    {
        private AdvancePage myParent;
        public AdvanceElEContent(AdvancePage myParent)
        {
            this.myParent = myParent;
            // Must run before initBinding, since the named controls it binds are created here.
            InitializeComponent();
            initBinding();
        }

        private void initBinding()
        {
            // Two-way so a radio click writes back into Ele; the button and label bindings below
            // only show Ele's text.
            ELESmall.SetBinding(RadioButton.IsCheckedProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Ele, Path = new PropertyPath("ELESmall"), Mode = BindingMode.TwoWay });
            ELEBig.SetBinding(RadioButton.IsCheckedProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Ele, Path = new PropertyPath("ELEBig"), Mode = BindingMode.TwoWay });
            ELECail.SetBinding(Button.ContentProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Ele, Path = new PropertyPath("ELECailButonShow") });
            ELECailLab.SetBinding(Label.ContentProperty, new Binding()
            { Source = myParent.myParent.ForeGround.AdvancePage.Ele, Path = new PropertyPath("ElECailLabShow") });
        }

        /// <summary>
        /// Steps the calibration from the reported state, as the pump button does: 0 and 6 start
        /// it after a confirmation (No resets to 0), 2 and 4 go on to 3 and 5.
        /// </summary>
        private void ELECail_Click(object sender, RoutedEventArgs e)
        {
            // The choice uses the state in the background data while the request goes to the
            // foreground model; states 1, 3, 5 and any other value make the click do nothing.
            switch (myParent.myParent.getBackgroundData().Apu2.Ele.EleCaiState)
            {
                case 0:
                case 6:
                    MessageBoxResult NowResult = MessageBox.Show("警告:标定前，必须断开动力电调供电！！！\n是否开始电调最大行程标定?", "动力电调最大行程标定", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    // Yes requests state 1 to begin; No writes 0.
                    if (NowResult == MessageBoxResult.Yes)
                    {
                        myParent.myParent.ForeGround.AdvancePage.Ele.ELECailState = 1;
                    }
                    else if (NowResult == MessageBoxResult.No)
                    {
                        myParent.myParent.ForeGround.AdvancePage.Ele.ELECailState = 0;
                    }
                    break;
                case 2:
                    myParent.myParent.ForeGround.AdvancePage.Ele.ELECailState = 3;
                    break;
                case 4:
                    myParent.myParent.ForeGround.AdvancePage.Ele.ELECailState = 5;
                    break;
            }
        }
    }
}
