/*
 * Code-behind for a WPF page that shows a grid of 32 text boxes, rows M1 to M8 each with P, R, T
 * and Y columns. Each box's text and foreground colour are two-way bound to the matching MP, MR,
 * MT and MY values of the M1 to M8 objects under PlaneCustonData, on a BasePage reached through
 * the owning page. The constructor that takes the owner stores it, builds the controls, binds
 * every box and then switches off the input method for each box, in that order. While the user
 * types, key handlers either swallow Space or pass the key to one shared Inputlimit object, and
 * text-changed handlers pass each box with 100 and -100 to that same object. The back button syncs
 * background data into the shared BasePage and then returns the owner's tab and two frames to
 * their main pages.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using UserInterface.TextInputIimit;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePagePlaneCustom.xaml 的交互逻辑
    /// </summary>
    public partial class BasePagePlaneCustom : Page
    {
        /// <summary>
        /// Owning page that links this page to the rest of the view:
        /// myParent.myParent.ForeGround.BasePage holds the shared PlaneCustonData the boxes bind
        /// to, and the back button switches myParent's tab and frames. It stays null after the
        /// parameterless constructor.
        /// </summary>
        private BasePage myParent;

        /// <summary>
        /// Builds the controls only: myParent stays null, no bindings are set and the input method
        /// stays enabled, so the boxes show their markup defaults. Anything that reaches through
        /// myParent, such as the back button handler, needs the other constructor.
        /// </summary>
        public BasePagePlaneCustom()
        {
            InitializeComponent();
        }

        public BasePagePlaneCustom(BasePage myParent)
        {
            // Stored first because initBinding reads the shared data through this reference; the
            // whole chain myParent.myParent.ForeGround.BasePage must already be non-null at
            // construction, not merely later.
            this.myParent = myParent;
            // Creates the named boxes M1_P through M8_Y; both init methods below use them, so they
            // must run after this call.
            InitializeComponent();
            // Each binding pushes its current source value into the box as soon as it is set, so
            // any TextChanged handler attached to a box already runs here for every box whose text
            // changes.
            initBinding();
            // Runs last; disabling the input method affects only how later keystrokes become text,
            // so it does not matter that the bindings have already filled the boxes.
            initTextBoxSeting();
        }

        //红色BRUSH
        SolidColorBrush redBrush = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
        /// <summary>
        /// Fully opaque white (alpha, red, green and blue all 255), created alongside the opaque
        /// red brush above, once per page instance.
        /// </summary>
        SolidColorBrush whiteBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

        /// <summary>
        /// 初始化textbox输入状态
        /// </summary>
        private void initTextBoxSeting()
        {
            // Turns off the input method editor on all 32 boxes, rows M1 to M8 in each of the P,
            // R, T and Y columns, so keystrokes reach the boxes and their key handlers as plain
            // keys instead of composed text. A box added to the grid needs its own call here, or
            // it still accepts composed input.
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M1_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M2_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M3_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M4_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M5_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M6_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M7_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M8_P, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M1_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M2_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M3_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M4_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M5_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M6_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M7_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M8_R, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M1_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M2_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M3_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M4_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M5_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M6_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M7_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M8_T, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M1_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M2_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M3_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M4_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M5_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M6_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M7_Y, false);
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(M8_Y, false);
        }

        /// <summary>
        /// Gives each of the 32 boxes two bindings: Text to the MP, MR, MT or MY property of its
        /// row object Mn, and Foreground to the Color property of that row's MPColor, MRColor,
        /// MTColor or MYColor object. Each Source is evaluated once, here, so every box stays tied
        /// to the objects present at this moment. If PlaneCustonData.M1 or M1.MPColor is later
        /// replaced by a new object, the box keeps showing the old one, while property changes on
        /// the bound objects flow through as far as those objects raise change notifications.
        /// </summary>
        private void initBinding()
        {
            //*************************自定义数据**************************************
            //////////////////////////////////添加自定义BOX数据绑定
            M1_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            // Same row object as M1_P with a different path; in every row the column letter of the
            // box matches the letter after M in the property: P to MP, R to MR, T to MT, Y to MY.
            M1_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M1_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M1_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            // The source here is the MPColor object itself, not the row, and the path reads its
            // Color property, so whatever Color holds must be usable as the box's Foreground
            // brush. Because the binding is two-way, a Foreground assigned to the box in code is
            // written back to that Color property.
            M1_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M1_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M1_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M1_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M1.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Row M2 repeats the M1 pattern against PlaneCustonData.M2: four text bindings, then
            // four colour bindings, each with its source object captured at this moment.
            M2_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M2_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M2_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M2_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M2_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M2_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M2_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M2_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M2.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Row M3, bound to PlaneCustonData.M3 in the same order; a path string that names no
            // property does not throw, it just leaves that one box without a value while the rest
            // keep working.
            M3_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M3_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M3_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M3_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M3_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M3_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M3_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M3_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M3.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Row M4 against PlaneCustonData.M4; the rows are written out without a loop, so a
            // change to the binding settings, such as the mode, has to be repeated in every row.
            M4_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M4_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M4_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M4_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M4_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M4_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M4_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M4_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M4.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Row M5 against PlaneCustonData.M5, with the same four paths and the same four colour
            // objects per row.
            M5_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M5_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M5_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M5_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M5_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M5_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M5_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M5_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M5.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Row M6 against PlaneCustonData.M6, in the same text-then-colour order.
            M6_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M6_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M6_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M6_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M6_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M6_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M6_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M6_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M6.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Row M7 against PlaneCustonData.M7, in the same text-then-colour order.
            M7_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M7_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M7_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M7_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M7_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M7_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M7_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M7_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M7.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            // Last row, against PlaneCustonData.M8; once it is done, all 64 bindings, two per box,
            // are in place.
            M8_P.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8,
                Path = new PropertyPath("MP"),
                Mode = BindingMode.TwoWay
            });

            M8_R.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8,
                Path = new PropertyPath("MR"),
                Mode = BindingMode.TwoWay
            });

            M8_T.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8,
                Path = new PropertyPath("MT"),
                Mode = BindingMode.TwoWay
            });

            M8_Y.SetBinding(TextBox.TextProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8,
                Path = new PropertyPath("MY"),
                Mode = BindingMode.TwoWay
            });

            M8_P.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8.MPColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M8_R.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8.MRColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M8_T.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8.MTColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });

            M8_Y.SetBinding(Control.ForegroundProperty, new Binding
            {
                Source = myParent.myParent.ForeGround.BasePage.PlaneCustonData.M8.MYColor,
                Path = new PropertyPath("Color"),
                Mode = BindingMode.TwoWay
            });
        }

        /// <summary>
        /// Back button handler. The sync runs before any view change, so if getBackgroundData or
        /// SyncApu1 throws, the owner's tab and frames stay as they are.
        /// </summary>
        private void BackPlaneType_Click(object sender, RoutedEventArgs e)
        {
            // getBackgroundData is evaluated first, and its result is passed to SyncApu1 on
            // the shared BasePage. Because the text bindings are two-way, the shared objects
            // already hold the values typed on this page when this call runs.
            myParent.myParent.ForeGround.BasePage.SyncApu1(myParent.myParent.getBackgroundData());
            // Index 0 selects the first item of the owner's myTable; this is set before either
            // frame navigates.
            myParent.myTable.SelectedIndex = 0;
            // Frame.Navigate given a page object shows that same instance, so the planeHit and
            // mainPlane pages held by the owner come back with their earlier state instead of
            // being rebuilt.
            myParent.planeHitFrame.Navigate(myParent.planeHit);
            myParent.planeContentFrame.Navigate(myParent.mainPlane);
        }

        //输入限制对象
        Inputlimit BasePagePlaneBaseTextbox = new Inputlimit();

        /// <summary>
        /// Passes the key event to the single Inputlimit instance declared just above. Passing the
        /// sender lets one object serve every box; each KeyDown handler in this class makes this
        /// same call.
        /// </summary>
        private void M1_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// PreviewKeyDown tunnels to the box before the TextBox handles the key, so marking Space
        /// handled here keeps a space out of the text. The KeyDown handler above does not ask for
        /// handled events, so it does not run for that key.
        /// </summary>
        private void M1_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// M2_P gets the same two handlers as M1_P; only keys that get past the preview handler
        /// below reach this call.
        /// </summary>
        private void M2_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// Drops Space for M2_P; every other key continues to the box and its KeyDown handler.
        /// </summary>
        private void M2_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Third row, P column: the same call, so a change to the rules inside TextInputNumSInt
        /// affects every box at once.
        /// </summary>
        private void M3_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M3_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// M4_P: the handler never checks which box it belongs to, because the sender carries that.
        /// </summary>
        private void M4_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M4_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// M5_P, same call; the event arguments are passed on unchanged.
        /// </summary>
        private void M5_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M5_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// M6_P, same call as the rows above.
        /// </summary>
        private void M6_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M6_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// M7_P, same call as the rows above.
        /// </summary>
        private void M7_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M7_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Last of the P column; the R column handlers below repeat the same pair for M1_R through
        /// M8_R.
        /// </summary>
        private void M8_P_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M8_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// R column, row M1: the event arguments go through unchanged, so if TextInputNumSInt marks
        /// the event handled, that alone is what stops the key.
        /// </summary>
        private void M1_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// Space filter for M1_R; it runs while the event tunnels, ahead of the KeyDown handler
        /// above.
        /// </summary>
        private void M1_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M2_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// Space filter for M2_R; like every preview filter here, it tests only Key.Space, so keys
        /// such as Tab keep their usual behaviour.
        /// </summary>
        private void M2_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M3_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M3_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M4_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M4_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M5_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M5_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M6_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M6_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M7_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M7_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Last R row; M1_T onward follow the same pattern for the T column.
        /// </summary>
        private void M8_R_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M8_R_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// T column, row M1: the same call as in the P and R columns.
        /// </summary>
        private void M1_T_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M1_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M2_T_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M2_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlike the other preview handlers, this one calls TextInputNumSInt instead of filtering
        /// Space, so for the box it serves the check runs while the event tunnels and Space gets no
        /// special treatment here.
        /// </summary>
        private void M3_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// Makes the same call as M3_T_PreviewKeyDown; if both serve one box, TextInputNumSInt runs
        /// twice for one key press, first while tunnelling and then, unless the event was marked
        /// handled, while bubbling.
        /// </summary>
        private void M3_T_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// M4_T: the same sender-based call as the rows above.
        /// </summary>
        private void M4_T_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M4_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Space filter for M5_T; M6_T, M7_T and M8_T below use the identical test.
        /// </summary>
        private void M5_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M6_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M7_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M8_T_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Y column, row M1: the Y boxes' Space filter follows the same rule as the other columns.
        /// </summary>
        private void M1_Y_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M2_Y_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// M3_Y makes the same call as the other boxes; a second method with the same body,
        /// M3_Y_KeyDown_1, appears further down.
        /// </summary>
        private void M3_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// M5_Y: the same call; the Y handlers in this class are not in row order, so search by
        /// name when editing one.
        /// </summary>
        private void M5_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M6_Y_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M7_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M7_Y_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M8_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M8_Y_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void M4_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// Same body as M3_Y_KeyDown; if both handle one box's KeyDown, TextInputNumSInt runs twice
        /// per key.
        /// </summary>
        private void M3_Y_KeyDown_1(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        private void M2_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// M1_Y call; together with M1_Y_PreviewKeyDown above, it gives M1_Y the same pair as the P
        /// boxes.
        /// </summary>
        private void M1_Y_KeyDown(object sender, KeyEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNumSInt(sender, e);
        }

        /// <summary>
        /// Space filter for M4_Y; it is placed after its KeyDown partner, but the tunnelling
        /// preview event still reaches it first.
        /// </summary>
        private void M4_Y_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Passes both the sender and the box M1_P, plus 100 and -100; every TextChanged handler
        /// here passes the same two numbers in that order. Text set by the binding or by a
        /// context-menu paste raises this event without any KeyDown, so this is where such text
        /// meets the Inputlimit rules.
        /// </summary>
        private void M1_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A two-way TextBox.Text binding updates its source on LostFocus by default, so MP on
            // M1 does not yet hold this text while the user is still typing.
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M1_P, 100, -100);
        }

        /// <summary>
        /// M2_P: the explicit box argument matches the handler's own box, so copying this handler
        /// for another box means changing both the name and that argument.
        /// </summary>
        private void M2_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M2_P, 100, -100);
        }

        private void M3_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M3_P, 100, -100);
        }

        private void M4_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M4_P, 100, -100);
        }

        private void M5_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M5_P, 100, -100);
        }

        private void M6_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M6_P, 100, -100);
        }

        private void M7_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M7_P, 100, -100);
        }

        private void M8_P_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M8_P, 100, -100);
        }

        /// <summary>
        /// R column, row M1: the same call and the same numbers as the P column.
        /// </summary>
        private void M1_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M1_R, 100, -100);
        }

        private void M2_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M2_R, 100, -100);
        }

        private void M3_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M3_R, 100, -100);
        }

        private void M4_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M4_R, 100, -100);
        }

        private void M5_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M5_R, 100, -100);
        }

        private void M6_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M6_R, 100, -100);
        }

        private void M7_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M7_R, 100, -100);
        }

        private void M8_R_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M8_R, 100, -100);
        }

        /// <summary>
        /// T column, row M1: the TextChanged handlers cover all eight T boxes, each naming its own
        /// box.
        /// </summary>
        private void M1_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M1_T, 100, -100);
        }

        private void M2_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M2_T, 100, -100);
        }

        private void M3_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M3_T, 100, -100);
        }

        private void M4_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M4_T, 100, -100);
        }

        private void M5_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M5_T, 100, -100);
        }

        private void M6_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M6_T, 100, -100);
        }

        private void M7_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M7_T, 100, -100);
        }

        private void M8_T_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M8_T, 100, -100);
        }

        /// <summary>
        /// Y column, row M1; the box passed is M1_Y, which is bound to MY on PlaneCustonData.M1.
        /// </summary>
        private void M1_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M1_Y, 100, -100);
        }

        private void M2_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M2_Y, 100, -100);
        }

        private void M3_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M3_Y, 100, -100);
        }

        private void M4_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M4_Y, 100, -100);
        }

        private void M5_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M5_Y, 100, -100);
        }

        private void M6_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M6_Y, 100, -100);
        }

        private void M7_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M7_Y, 100, -100);
        }

        /// <summary>
        /// Last TextChanged handler; the box passed is M8_Y, which is bound to MY on
        /// PlaneCustonData.M8.
        /// </summary>
        private void M8_Y_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePagePlaneBaseTextbox.TextInputNull_S(sender, e, M8_Y, 100, -100);
        }

        /// <summary>
        /// Empty body, so leaving M1_P runs no page code. With the LostFocus update trigger that
        /// TextBox.Text bindings use by default, this is still the moment the binding writes the
        /// box's text into MP on the shared M1 object.
        /// </summary>
        private void M1_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M2_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M3_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M4_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M5_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M6_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M7_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M8_P_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// R column, row M1: also empty; the write into MR on M1 is done by the binding when focus
        /// leaves.
        /// </summary>
        private void M1_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M2_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M3_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M4_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M5_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M6_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M7_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M8_R_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// T column, row M1: empty, and MT on M1 is updated by the binding on focus loss.
        /// </summary>
        private void M1_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M2_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M3_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M4_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M5_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M6_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M7_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M8_T_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Y column, row M1: empty, and MY on M1 is updated by the binding on focus loss.
        /// </summary>
        private void M1_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M2_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M3_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// A second empty handler under the M1_Y name, with the same lack of effect as
        /// M1_Y_LostFocus.
        /// </summary>
        private void M1_Y_LostFocus_1(object sender, RoutedEventArgs e)
        {
        }

        private void M4_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M5_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M6_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void M7_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Last LostFocus handler, empty like the rest; MY on M8 receives the box's text from the
        /// binding when focus leaves.
        /// </summary>
        private void M8_Y_LostFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
