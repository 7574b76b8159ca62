/*
 * Code-behind for a WPF page that edits values on a shared Splash object, reached through the
 * owner's myParent.ForeGround.AdvancePage, and that drives the pump calibration prompt. The
 * constructor stores the owner, builds the controls, then binds four numeric boxes, their
 * foreground colours, the flowmeter radio buttons, the pump label and button, and the flowmeter
 * type selector two-way to that Splash object, and subscribes to its flowmeter selection event.
 * Typed input goes through one shared Inputlimit filter. The VelMaxColum and VelMaxRow handlers
 * each limit their own box and recolour the other, so the row value is held to no more than the
 * column value. The pump button steps PumpEleState from its current background value, and the
 * group-box mouse handlers choose which of four hint elements is visible and what the owner's hint
 * frame shows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// AdvancePageFamingContent.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancePageFamingContent : Page
    {
        /// <summary>
        /// Owning AdvancePage; its myParent chain leads to ForeGround.AdvancePage.Splash, which
        /// every binding and most handlers here read or write.
        /// </summary>
        private AdvancePage myParent;
        public AdvancePageFamingContent(AdvancePage myParent)
        {
            this.myParent = myParent;
            // InitializeComponent must run before initBinding and initTextBoxSeting because it
            // creates the named controls they use; myParent is assigned first so it is ready for
            // them.
            InitializeComponent();
            initBinding();
            initTextBoxSeting();
        }

        /// <summary>
        /// Turns the input method off for the four numeric boxes, so typing arrives as plain key
        /// presses for the KeyDown and PreviewKeyDown filters below rather than as composed text.
        /// </summary>
        private void initTextBoxSeting() {
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(splashSpeed, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(LandWidth, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(VelMaxColum, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(VelMaxRow, false); 
        }

        /// <summary>
        /// Every binding here is two-way against Splash: each box's text to its matching property,
        /// each box's foreground to the Color of its own colour object, the radio buttons, the pump
        /// label and button text, and the flowmeter selector index.
        /// </summary>
        private void initBinding() {
            splashSpeed.SetBinding(TextBox.TextProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("SplashSpeed"),
                    Mode = BindingMode.TwoWay
                });
            VelMaxColum.SetBinding(TextBox.TextProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("VelMaxColum"),
                    Mode = BindingMode.TwoWay
                });
            VelMaxRow.SetBinding(TextBox.TextProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("VelMaxRow"),
                    Mode = BindingMode.TwoWay
                });
            LandWidth.SetBinding(TextBox.TextProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("LandWidth"),
                    Mode = BindingMode.TwoWay
                });
            

            // Each foreground follows the Color of a separate object on Splash, one per box;
            // RecolorByRange below also sets Foreground directly.
            splashSpeed.SetBinding(Control.ForegroundProperty,
                 new Binding()
                 {
                     Source = myParent.myParent.ForeGround.AdvancePage.Splash.SplashSpeedColor,
                     Path = new PropertyPath("Color"),
                     Mode = BindingMode.TwoWay
                 });
            VelMaxColum.SetBinding(Control.ForegroundProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash.VelMaxColumColor,
                    Path = new PropertyPath("Color"),
                    Mode = BindingMode.TwoWay
                });
            VelMaxRow.SetBinding(Control.ForegroundProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash.VelMaxRowColor,
                    Path = new PropertyPath("Color"),
                    Mode = BindingMode.TwoWay
                });
            LandWidth.SetBinding(Control.ForegroundProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash.LandWidthColor,
                    Path = new PropertyPath("Color"),
                    Mode = BindingMode.TwoWay
                });
            // FlowmeterOn and FlowmeterOff bind to two separate properties, Flowmeter and
            // UnFlowmeter, not to one value and its inverse.
            FlowmeterOn.SetBinding(RadioButton.IsCheckedProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("Flowmeter"),
                    Mode = BindingMode.TwoWay
                });
            FlowmeterOff.SetBinding(RadioButton.IsCheckedProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("UnFlowmeter"),
                    Mode = BindingMode.TwoWay
                });

            PumpState.SetBinding(Label.ContentProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("PumpEleStateShow"),
                    Mode = BindingMode.TwoWay
                });
            PumpELE.SetBinding(Button.ContentProperty,
            new Binding()
            {
                Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                Path = new PropertyPath("PumpEleButtonShow"),
                Mode = BindingMode.TwoWay
            });

            // The selector index is FlowmeterSele, the value that the hint handlers compare
            // against 0 and 1.
            FlometerType.SetBinding(Selector.SelectedIndexProperty,
                new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Splash,
                    Path = new PropertyPath("FlowmeterSele"),
                    Mode = BindingMode.TwoWay
                });
            // Re-runs the hint choice whenever Splash raises FlowmeterSeleChanged, so the visible
            // hint follows the selection even when the mouse is elsewhere.
            myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSeleChanged+=GroupBox_MouseEnter_0;
            
        }    

        //泵电机，按下
        private void PumpELE_Click(object sender, RoutedEventArgs e)
        {
            // The current state is read from the background data, but the new state is written to
            // the foreground Splash object.
            String notice = "";
            MessageBoxResult NowResult;
            switch (myParent.myParent.getBackgroundData().Apu2.Splash.PumpEleState)
            {
                // States 0 and 6 ask first: the message warns that the pump ESC supply and the
                // main power must be disconnected before calibration and asks whether to start ESC
                // maximum travel calibration. Yes moves to 1, No to 0.
                case 0:
                     notice = "警告:标定前，必须断开水泵电调供电及动力主电源！！！\n";
                     notice += "是否开始电调最大行程标定?";
                     NowResult = MessageBox.Show(notice, "水泵电调最大行程标定", MessageBoxButton.YesNo, MessageBoxImage.Warning); ;
                    if (NowResult == MessageBoxResult.Yes)
                    {
                        myParent.myParent.ForeGround.AdvancePage.Splash.PumpEleState = 1;
                    }
                    else if(NowResult == MessageBoxResult.No)
                    {
                        myParent.myParent.ForeGround.AdvancePage.Splash.PumpEleState = 0;
                    }
                    break;
                // States 2 and 4 advance straight to 3 and 5 with no prompt; any other state, such
                // as 1, 3 or 5, makes the click do nothing.
                case 2:
                    myParent.myParent.ForeGround.AdvancePage.Splash.PumpEleState = 3;
                    break;
                case 4:
                    myParent.myParent.ForeGround.AdvancePage.Splash.PumpEleState = 5;
                    break;
                // Same prompt and the same outcome as case 0.
                case 6:
                     notice = "警告:标定前，必须断开水泵电调供电及动力主电源！！！\n";
                     notice += "是否开始电调最大行程标定?";
                     NowResult = MessageBox.Show(notice, "水泵电调最大行程标定", MessageBoxButton.YesNo, MessageBoxImage.Warning); ;
                    if (NowResult == MessageBoxResult.Yes)
                    {
                        myParent.myParent.ForeGround.AdvancePage.Splash.PumpEleState =1;
                    }
                    else if (NowResult == MessageBoxResult.No)
                    {
                        myParent.myParent.ForeGround.AdvancePage.Splash.PumpEleState = 0;
                    }
                    break;

            }
        }

        /// <summary>
        /// One Inputlimit instance serves all four boxes, and its OutOfRangeColor is also the
        /// colour that RecolorByRange compares by reference.
        /// </summary>
        private UserInterface.TextInputIimit.Inputlimit AdvancePageFamingTextbox = new UserInterface.TextInputIimit.Inputlimit();
        private void splashSpeed_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Spray speed is limited to 0 to 10 by the shared decimal filter.
            AdvancePageFamingTextbox.TextInputNull_Decimal(sender,e, splashSpeed, 10, 0);
        }
        /// <summary>
        /// Keeps VelMaxColum between the row value (or 1 if the row is 1 or less) and 15. Example:
        /// row "3" gives a range of 3 to 15; row "0.5" gives 1 to 15.
        /// </summary>
        private void VelMaxColum_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                float bound = Convert.ToSingle(VelMaxRow.Text);
                if (bound > 1)
                {
                    AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, VelMaxColum, 15, bound);
                }
                else
                {
                    AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, VelMaxColum, 15, 1);
                }
                // The row is then rechecked against this column: its upper limit is the column
                // value capped at 10, its lower limit 1. Column 12 gives a row range of 1 to 10;
                // column 6 gives 1 to 6, so a row of 8 turns the out-of-range colour.
                bound = Convert.ToSingle(VelMaxColum.Text);
                if (bound > 10)
                {
                    RecolorByRange(VelMaxRow, 10, 1);
                }
                else
                {
                    RecolorByRange(VelMaxRow, bound, 1);
                }

            }
            catch
            {
                // Reached when either box holds text that Convert cannot parse, such as an empty
                // string; the column then gets the default range of 1 to 15 and the row is not
                // recoloured.
                AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, VelMaxColum, 15, 1);
            }
        }
        /// <summary>
        /// Mirrors VelMaxColum_TextChanged: the row is kept between 1 and the column value, with
        /// the column capped at 10. Column 12 gives a row range of 1 to 10; column 4 gives 1 to 4.
        /// </summary>
        private void VelMaxRow_TextChanged(object sender, TextChangedEventArgs e)
        {
          
            try
            {
                float bound = Convert.ToSingle(VelMaxColum.Text);
                if (bound > 10)
                {
                    AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, VelMaxRow, 10, 1);
                }
                else
                    AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, VelMaxRow, bound, 1);
                 // The column box is then rechecked. Its lower bound becomes the row value when
                 // that is above 1, as in VelMaxColum_TextChanged. A row of 1 or less uses 1.
                 bound = Convert.ToSingle(VelMaxRow.Text);
                if (bound > 1)
                {
                    RecolorByRange(VelMaxColum, 15, bound);
                }
                else
                {
                    RecolorByRange(VelMaxColum, 15, 1);
                }
            }
            catch
            {
                // An unparsable column or row falls back to the row's widest range, 1 to 10, and
                // the column is not recoloured.
                AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, VelMaxRow, 10, 1);
            }
        }
        /// <summary>
        /// Changes only a box's colour, never its text. A value outside min to max gets the shared
        /// out-of-range brush. Inside the range the loading colour is restored only when the box
        /// still shows that very brush, so any other colour is kept. Example: max 6, min 1, text
        /// "8" is out of range and "4" is in range.
        /// </summary>
        private void RecolorByRange(TextBox Textbox,double max,double min)
        {
            // Throws on text that is not a number; both callers call this inside their try blocks,
            // so the exception lands in their catch.
            double value = Convert.ToDouble(Textbox.Text);
            if (value < min || value > max)
            {
                Textbox.Foreground = AdvancePageFamingTextbox.OutOfRangeColor;
            }
            else
            {
                if (Textbox.Foreground == AdvancePageFamingTextbox.OutOfRangeColor)
                {
                    Textbox.Foreground = myParent.myParent.ForeGround.LoadingColor;
                }
            }
        }
        private void LandWidth_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Field width is limited to 0 to 100.
            AdvancePageFamingTextbox.TextInputNull_Decimal(sender, e, LandWidth, 100, 0);
        }
        /// <summary>
        /// Key filtering for each decimal box is handed to the shared Inputlimit instance.
        /// </summary>
        private void splashSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageFamingTextbox.TextInputNum_Decimal(sender, e);
        }
        /// <summary>
        /// Space is swallowed during the tunnelling preview, so it never reaches the box or its
        /// KeyDown filter; each numeric box below repeats this same pair of handlers.
        /// </summary>
        private void splashSpeed_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void VelMaxColum_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageFamingTextbox.TextInputNum_Decimal(sender, e);
        }
        private void VelMaxColum_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void VelMaxRow_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageFamingTextbox.TextInputNum_Decimal(sender, e);
        }
        private void VelMaxRow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void LandWidth_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageFamingTextbox.TextInputNum_Decimal(sender, e);
        }
        private void LandWidth_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

       

        #region 丢失焦点
        /// <summary>
        /// Losing focus takes no action; limits and colours are applied only as the text changes.
        /// </summary>
        private void splashSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            
        }//丢失焦点
        private void VelMaxColum_LostFocus(object sender, RoutedEventArgs e)
        {
        
        
        }//丢失焦点
        private void VelMaxRow_LostFocus(object sender, RoutedEventArgs e)
        {
       
        
        }//丢失焦点
        private void LandWidth_LostFocus(object sender, RoutedEventArgs e)
        {
           
        }//丢失焦点 
        #endregion
        /// <summary>
        /// One hint page is created with this page and reused on every hover, not rebuilt each
        /// time.
        /// </summary>
        private AdvancePagePumpEIEHit PumpEIEHit = new AdvancePagePumpEIEHit();
        /// <summary>
        /// Hovering this group box puts the pump hint page in the owner's hint frame and leaves
        /// Warning as the only visible element here.
        /// </summary>
        private void GroupBox_MouseEnter(object sender, MouseEventArgs e)
        {
            myParent.famingHitFrame.Navigate(PumpEIEHit);
            Farm.Visibility = Visibility.Hidden;
            Warning.Visibility = Visibility.Visible;
            FM_12_A10.Visibility = Visibility.Hidden;
            FM_12_EXP.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Leaving restores the owner's FamingHit page and shows Farm alone.
        /// </summary>
        private void GroupBox_MouseLeave(object sender, MouseEventArgs e)
        {
            myParent.famingHitFrame.Navigate(myParent.FamingHit);
            FM_12_A10.Visibility = Visibility.Hidden;
           Farm.Visibility = Visibility.Visible;
            Warning.Visibility = Visibility.Hidden;
            FM_12_EXP.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows exactly one of the four hint elements for FlowmeterSele: 0 shows FM_12_EXP, 1
        /// shows FM_12_A10, and any other value shows Farm. It has the EventArgs signature because
        /// FlowmeterSeleChanged calls it.
        /// </summary>
        private void GroupBox_MouseEnter_0(object sender, EventArgs e)
        {
            if (myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSele == 0)
            {
                FM_12_EXP.Visibility = Visibility.Visible;
                Farm.Visibility = Visibility.Hidden;
                Warning.Visibility = Visibility.Hidden;
                FM_12_A10.Visibility = Visibility.Hidden;
            }
            else if (myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSele == 1)
            {
                FM_12_A10.Visibility = Visibility.Visible;
                Farm.Visibility = Visibility.Hidden;
                Warning.Visibility = Visibility.Hidden;
                FM_12_EXP.Visibility = Visibility.Hidden;
            }
            else
            {
                FM_12_A10.Visibility = Visibility.Hidden;
                Farm.Visibility = Visibility.Visible;
                Warning.Visibility = Visibility.Hidden;
                FM_12_EXP.Visibility = Visibility.Hidden; 
            }
        }

        /// <summary>
        /// Same choice as GroupBox_MouseEnter_0, made on mouse enter, so entering shows the hint
        /// for the current selection.
        /// </summary>
        private void GroupBox_MouseEnter_1(object sender, MouseEventArgs e)
        {
            if (myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSele == 0)
            {
                FM_12_EXP.Visibility = Visibility.Visible;
                Farm.Visibility = Visibility.Hidden;
                Warning.Visibility = Visibility.Hidden;
                FM_12_A10.Visibility = Visibility.Hidden;
            }
            else if (myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSele == 1)
            {
                FM_12_A10.Visibility = Visibility.Visible;
                Farm.Visibility = Visibility.Hidden;
                Warning.Visibility = Visibility.Hidden;
                FM_12_EXP.Visibility = Visibility.Hidden;
            }
            else
            {
                FM_12_A10.Visibility = Visibility.Hidden;
                Farm.Visibility = Visibility.Visible;
                Warning.Visibility = Visibility.Hidden;
                FM_12_EXP.Visibility = Visibility.Hidden; 
            }
        }
        /// <summary>
        /// Leaving makes the same choice again, so the hint for the selection stays up after the
        /// pointer leaves.
        /// </summary>
        private void GroupBox_MouseLeave_1(object sender, MouseEventArgs e)
        {
            if (myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSele == 0)
            {
                FM_12_EXP.Visibility = Visibility.Visible;
                Farm.Visibility = Visibility.Hidden;
                Warning.Visibility = Visibility.Hidden;
                FM_12_A10.Visibility = Visibility.Hidden;
            }
            else if (myParent.myParent.ForeGround.AdvancePage.Splash.FlowmeterSele == 1)
            {
                FM_12_A10.Visibility = Visibility.Visible;
                Farm.Visibility = Visibility.Hidden;
                Warning.Visibility = Visibility.Hidden;
                FM_12_EXP.Visibility = Visibility.Hidden;
            }
            else
            {
                FM_12_A10.Visibility = Visibility.Hidden;
                Farm.Visibility = Visibility.Visible;
                Warning.Visibility = Visibility.Hidden;
                FM_12_EXP.Visibility = Visibility.Hidden; 
            }
        }



        /// <summary>
        /// Both entering and leaving this group box show Farm alone, whatever FlowmeterSele holds.
        /// </summary>
        private void GroupBox_MouseEnter_2(object sender, MouseEventArgs e)
        {
            Farm.Visibility = Visibility.Visible;
            Warning.Visibility = Visibility.Hidden;
            FM_12_A10.Visibility = Visibility.Hidden;
            FM_12_EXP.Visibility = Visibility.Hidden;
        }

        private void GroupBox_MouseLeave_2(object sender, MouseEventArgs e)
        {
            Farm.Visibility = Visibility.Visible;
            Warning.Visibility = Visibility.Hidden;
            FM_12_EXP.Visibility = Visibility.Hidden;
            FM_12_A10.Visibility = Visibility.Hidden;
        }
    }
}
