/*
 * Lets the user pick one of ten layout buttons, keeps those buttons in step with the layout index
 * stored in the foreground DroneType model, previews each layout in the parent's frame while the
 * pointer hovers, and starts an engine test after a confirmation dialog. Clicks on Type0–Type8
 * clear every button's three-state flag through initColor and then write their index into
 * DroneType.SubType. TypeCuston writes 9 only when something is subscribed to Custom. In the other
 * direction, the two DroneType events handled by initChecked and initCheckedP read SubType back
 * and check the matching button; the second also turns on that button's three-state mode. All
 * model access goes through myParent.myParent, so the page needs the constructor that takes a
 * BasePage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using UserInterface.View.Base.BasePagePlaneTypeHit;
using UserInterface.Modle.ForeGround.BasePageItem;
using UserInterface.Modle.BackGround;

namespace UserInterface.View.Base
{
    /// <summary>
    /// Interaction logic for BasePagePlaneContent.xaml
    /// </summary>
    public partial class BasePagePlaneContent : Page
    {

        /// <summary>
        /// Owning BasePage. It supplies myTable, planeHitFrame and PlaneHit, and through its own
        /// myParent it supplies the ForeGround model and the background data. It stays null when
        /// the parameterless constructor is used.
        /// </summary>
        private BasePage myParent;
        /// <summary>
        /// Backing delegate for Custom. It is kept as a field so that TypeCuston_Checked can test
        /// for subscribers before it changes anything.
        /// </summary>
        private EventHandler<RoutedEventArgs> custom;
        public event EventHandler<RoutedEventArgs> Custom
        {
            add { custom += value; }
            remove { custom -= value; }
        }
        /// <summary>
        /// Only builds the XAML tree: myParent stays null, no binding is made and no model events
        /// are subscribed. Every handler below dereferences myParent, so they all require the other
        /// constructor.
        /// </summary>
        public BasePagePlaneContent()
        {
            InitializeComponent();
        }

        public BasePagePlaneContent(BasePage myParent)
        {
            this.myParent = myParent;
            // InitializeComponent has to run before initBinding, because the EngineTest button and
            // the Type buttons exist only once the XAML has loaded.
            InitializeComponent();
            initBinding();
            // Both handlers ignore the ByteArgs they receive and read SubType back from the model
            // instead.
            myParent.myParent.ForeGround.BasePage.DroneType.PropertyChang += new EventHandler<ByteArgs>(initChecked);
            myParent.myParent.ForeGround.BasePage.DroneType.PropertyChangP += new EventHandler<ByteArgs>(initCheckedP);
        }

        private void initBinding()
        {
            // Shows EngineTest.EngineStatShow as the EngineTest button's content. The source is
            // the model object itself, so the button changes only when that object raises
            // property-change notifications.
            Binding binding = new Binding();
            binding.Source = myParent.myParent.ForeGround.BasePage.EngineTest;
            binding.Path = new PropertyPath("EngineStatShow");
            EngineTest.SetBinding(Button.ContentProperty,binding);
            
        }
        
        /// <summary>
        /// Turns three-state mode off on all ten buttons, undoing what initCheckedP may have turned
        /// on, so that a later IsChecked = true shows an ordinary two-state check.
        /// </summary>
        private void initColor()
        {
            Type0.IsThreeState = false;
            Type1.IsThreeState = false;
            Type2.IsThreeState = false;
            Type3.IsThreeState = false;
            Type4.IsThreeState = false;
            Type5.IsThreeState = false;
            Type6.IsThreeState = false;
            Type7.IsThreeState = false;
            Type8.IsThreeState = false;
            TypeCuston.IsThreeState = false;
        }

        /// <summary>
        /// Handler for DroneType.PropertyChang. It checks the button whose index equals SubType:
        /// 0–8 map to Type0–Type8 and 9 maps to TypeCuston. It never sets any button to false
        /// itself. A SubType outside 0–9 falls to default and changes nothing.
        /// </summary>
        public void initChecked(object o, ByteArgs b)
        {
            switch (myParent.myParent.ForeGround.BasePage.DroneType.SubType)
            {
                case 0:
                    Type0.IsChecked = true;
                    break;
                case 1:
                    Type1.IsChecked = true;
                    break;
                case 2:
                    Type2.IsChecked = true;
                    break;
                case 3:
                    Type3.IsChecked = true;
                    break;
                case 4:
                    Type4.IsChecked = true;
                    break;
                case 5:
                    Type5.IsChecked = true;
                    break;
                case 6:
                    Type6.IsChecked = true;
                    break;
                case 7:
                    Type7.IsChecked = true;
                    break;
                case 8:
                    Type8.IsChecked = true;
                    break;
                case 9:
                    TypeCuston.IsChecked = true;
                    break;
                default:
                    break;
            }
        }
    
        /// <summary>
        /// Handler for PropertyChangP. It uses the same index-to-button mapping as initChecked, but
        /// the matched button is also put into three-state mode, which stays on until the next
        /// initColor call. Example: SubType 4 checks Type4 and sets Type4.IsThreeState to true, and
        /// the other nine buttons are left as they were.
        /// </summary>
        public void initCheckedP(object o, ByteArgs b)
        {
            switch (myParent.myParent.ForeGround.BasePage.DroneType.SubType)
            {
                case 0:
                    Type0.IsChecked = true;
                    Type0.IsThreeState = true;
                    break;
                case 1:
                    Type1.IsChecked = true;
                    Type1.IsThreeState = true;
                    break;
                case 2:
                    Type2.IsChecked = true;
                    Type2.IsThreeState = true;
                    break;
                case 3:
                    Type3.IsChecked = true;
                    Type3.IsThreeState = true;
                    break;
                case 4:
                    Type4.IsChecked = true;
                    Type4.IsThreeState = true;
                    break;
                case 5:
                    Type5.IsChecked = true;
                    Type5.IsThreeState = true;
                    break;
                case 6:
                    Type6.IsChecked = true;
                    Type6.IsThreeState = true;
                    break;
                case 7:
                    Type7.IsChecked = true;
                    Type7.IsThreeState = true;
                    break;
                case 8:
                    Type8.IsChecked = true;
                    Type8.IsThreeState = true;
                    break;
                case 9:
                    TypeCuston.IsChecked = true;
                    TypeCuston.IsThreeState = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each TypeN_Click clears three-state mode on all buttons first and then stores N in
        /// DroneType.SubType. Type0 to Type8 write 0 to 8, which match the cases in initChecked and
        /// initCheckedP.
        /// </summary>
        private void Type0_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 0;
        }
        private void Type1_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 1;
        }
        private void Type2_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 2;
        }
        private void Type3_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 3;
        }
        private void Type4_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 4;
        }
        private void Type5_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 5;
        }
        private void Type6_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 6;
        }
        private void Type7_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 7;
        }
        private void Type8_Click(object sender, RoutedEventArgs e)
        {
            initColor();
            myParent.myParent.ForeGround.BasePage.DroneType.SubType = 8;
        }
       

        /// <summary>
        /// Preview pages, each created once with this page and reused on every hover. The order of
        /// these declarations does not match the buttons: Type0 previews I4, Type1 X4, Type2 I6,
        /// Type3 V6, Type4 IY6, Type5 Y6, Type6 X4_8, Type7 I8 and Type8 V8.
        /// </summary>
        BasePagePlaneV8Hit PlaneV8Hit = new BasePagePlaneV8Hit();
        BasePagePlaneI4 PlaneI4Hit = new BasePagePlaneI4();
        BasePagePlaneI6 PlaneI6Hit = new BasePagePlaneI6();
        BasePagePlaneV6 PlaneV6Hit = new BasePagePlaneV6();
        BasePagePlaneX4 PlaneX4Hit = new BasePagePlaneX4();
        BasePagePlaneI8 PlaneI8Hit = new BasePagePlaneI8();
        BasePagePlaneY6 PlaneY6Hit = new BasePagePlaneY6();
        BasePagePlaneIY6 PlaneIY6Hit = new BasePagePlaneIY6();
        BasePagePlaneX4_8 PlaneX4_8Hit = new BasePagePlaneX4_8();
        /// <summary>
        /// Public, unlike the other previews, so code outside this page can reach the same
        /// custom-layout preview instance that TypeCuston shows on hover.
        /// </summary>
        public BasePagePlaneCustonHit PlaneCustonHit = new BasePagePlaneCustonHit();

        /// <summary>
        /// Hovering a layout button switches the parent to its first tab and shows that layout's
        /// preview in planeHitFrame. Leaving the button puts back the parent's PlaneHit page.
        /// </summary>
        private void Type0_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneI4Hit);
        }

        /// <summary>
        /// Every MouseLeave handler is the same. It returns the frame to the parent's shared
        /// PlaneHit page, not to whatever page the frame showed before the hover.
        /// </summary>
        private void Type0_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneX4Hit);
        }
        private void Type1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type2_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneI6Hit);
        }
        private void Type2_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type3_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneV6Hit);
        }
        private void Type3_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type4_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneIY6Hit);
        }
        private void Type4_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type5_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneY6Hit);
        }
        private void Type5_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type6_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneX4_8Hit);
        }
        private void Type6_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type7_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneI8Hit);
        }
        private void Type7_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void Type8_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneV8Hit);
        }
        private void Type8_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }

        private void TypeCuston_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(PlaneCustonHit);
        }
        private void TypeCuston_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            myParent.myTable.SelectedIndex = 0;
            myParent.planeHitFrame.Navigate(myParent.PlaneHit);
        }
        /// <summary>
        /// Acts only when Custom has subscribers. In that case it clears three-state mode, stores 9
        /// (the TypeCuston case in initChecked) and raises Custom with the original sender and
        /// args. With no subscribers, checking TypeCuston leaves SubType unchanged. Unlike the
        /// other buttons, this runs on Checked rather than Click, so it also runs when IsChecked
        /// becomes true from code, for example when initChecked handles SubType 9 while TypeCuston
        /// is unchecked.
        /// </summary>
        private void TypeCuston_Checked(object sender, RoutedEventArgs e)
        {
            if (custom != null)
            {
                initColor();
                myParent.myParent.ForeGround.BasePage.DroneType.SubType = 9;
                custom(sender, e);
            }
        }

        private void EngineTest_Click(object sender, RoutedEventArgs e)
        {
            // The prompt appears only while the background copy of the engine test state is 0; any
            // other value makes the click do nothing. The state is read from the background data,
            // but it is written to the foreground EngineTest model.
            if(myParent.myParent.getBackgroundData().Apu1.Type.EngineTestState == 0)
            {
                string notice = "警告:电机测试前，请拆掉桨叶，点击\"电机测试\"按钮后电机会怠速旋转。请与电机保持距离！！！\n\n";
                notice += "是否开始电机测试?";
                // A Yes/No warning dialog; the test is requested only after an explicit Yes.
                MessageBoxResult messageBoxResult =MessageBox.Show(notice, "电机测试", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);
                // Yes writes 1 to the foreground EngineTestState, and No writes 0.
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    myParent.myParent.ForeGround.BasePage.EngineTest.EngineTestState = 1;
                }
                else if(messageBoxResult == MessageBoxResult.No)
                {
                    myParent.myParent.ForeGround.BasePage.EngineTest.EngineTestState = 0;
                }
            }
           
        }
    }
}
