/*
 * This code-behind drives an advanced settings page of 17 numeric TextBoxes, in groups of stick,
 * rotate, velocity and Lp gains plus attitude and speed limits. The constructor that takes a
 * BasePage two-way binds each box's text and its text colour to per-axis model objects reached
 * through that parent chain. Typing is screened in three layers: the input method editor is turned
 * off, Space is swallowed in PreviewKeyDown, and keys and text changes are passed to one shared
 * Inputlimit helper with a number pair per box. A reset button overwrites every bound model value
 * after a Yes/No warning, and a Base event is forwarded to outside subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using UserInterface.TextInputIimit;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageGainContentAdvance.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageGainContentAdvance : System.Windows.Controls.Page
    {
        /// <summary>
        /// Parent page, set only by the constructor that takes one; every binding and the reset
        /// handler reach the models through myParent.myParent.ForeGround.BasePage, so this must be
        /// non-null before initBinding or AdvanceDefault_Click run.
        /// </summary>
        private BasePage myParent;
        /// <summary>
        /// One Inputlimit instance serves every box on the page; each KeyDown and TextChanged
        /// handler below hands its sender and event args to it rather than checking the text
        /// itself.
        /// </summary>
        private Inputlimit BasePageAdvanceTextbox = new Inputlimit();
        /// <summary>
        /// This constructor builds the visual tree only: no bindings, no input-method settings, and
        /// myParent stays null, so handlers that go through myParent need the other constructor.
        /// </summary>
        public BasePageGainContentAdvance()
        {
            InitializeComponent();
        }
        public BasePageGainContentAdvance(BasePage myParent)
        {
            // Stored first because initBinding, called two lines later, dereferences it for every
            // binding source.
            this.myParent = myParent;
            // Must run before initBinding and initTextBoxSeting, since the named TextBox fields
            // are only assigned when the XAML is loaded; calling either earlier would dereference
            // null fields.
            InitializeComponent();
            // Wires all model bindings once per page instance; the page never rebinds, so the
            // boxes stay attached to the model objects that exist at construction time.
            initBinding();
            // Runs after InitializeComponent, for the same reason as the bindings: the boxes must
            // already exist.
            initTextBoxSeting();
        }

        /// <summary>
        /// Turns off the input method editor for each of the 17 boxes, the same set that
        /// initBinding binds, so a new box needs a line here as well as its bindings and handlers.
        /// </summary>
        private void initTextBoxSeting()
        {
            // With the IME off, typed characters arrive as plain key events that the KeyDown
            // filters can judge, instead of composed text entering the box in one block.
            InputMethod.SetIsInputMethodEnabled(StickGainP, false);
            InputMethod.SetIsInputMethodEnabled(StickGainR, false);
            InputMethod.SetIsInputMethodEnabled(RotateGainP, false);
            InputMethod.SetIsInputMethodEnabled(RotateGainR, false);
            InputMethod.SetIsInputMethodEnabled(RotateGainY, false);
            InputMethod.SetIsInputMethodEnabled(VelGainP, false);
            InputMethod.SetIsInputMethodEnabled(VelGainR, false);
            InputMethod.SetIsInputMethodEnabled(VelGainV, false);
            InputMethod.SetIsInputMethodEnabled(LpGainP, false);
            InputMethod.SetIsInputMethodEnabled(LpGainR, false);
            InputMethod.SetIsInputMethodEnabled(LpGainY, false);
            InputMethod.SetIsInputMethodEnabled(LpGainV, false);
            InputMethod.SetIsInputMethodEnabled(attrLimitP, false);
            InputMethod.SetIsInputMethodEnabled(attrLimitR, false);
            InputMethod.SetIsInputMethodEnabled(speedLimitLat, false);
            InputMethod.SetIsInputMethodEnabled(speedLimitLon, false);
            InputMethod.SetIsInputMethodEnabled(speedLimitVer, false);
        }
        /// <summary>
        /// Each box gets two bindings: Text to one axis property on a shared model object, and
        /// Foreground to the Color property of that axis's own colour object. For TextBox.Text the
        /// default update trigger is LostFocus, so typed values reach the model when the box loses
        /// focus, while values written to the model, as AdvanceDefault_Click does, flow back into
        /// the box when the model raises a change notification.
        /// </summary>
        private void initBinding()
        {
            #region 操纵感度双向绑定
            //俯仰数据绑定
            StickGainP.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.StickGain,
                Path = new PropertyPath("Pitch"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //横滚绑定
            StickGainR.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.StickGain,
                Path = new PropertyPath("Roll"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //文字颜色绑定
            StickGainP.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.StickGain.PitchColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // The colour source for roll is RollColor, here and in the other gain groups.
            StickGainR.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.StickGain.RollColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            #endregion
            #region 旋转感度双向绑定
            //俯仰数据绑定
            RotateGainP.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.RotateGain,
                Path = new PropertyPath("Pitch"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //横滚绑定
            RotateGainR.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.RotateGain,
                Path = new PropertyPath("Roll"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            // The rotate group has a third axis; its yaw box binds to Yaw on the same RotateGain
            // object as the pitch and roll boxes.
            RotateGainY.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.RotateGain,
                Path = new PropertyPath("Yaw"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //文字颜色绑定
            RotateGainP.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.RotateGain.PitchColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Roll text colour for the rotate group, taken from its own colour object rather than
            // from RotateGain itself.
            RotateGainR.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.RotateGain.RollColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Yaw colour comes from YawColor, so each of the three rotate boxes can show a
            // different colour.
            RotateGainY.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.RotateGain.YawColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            #endregion
            #region 速度感度双向绑定
            //俯仰数据绑定
            VelGainP.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.VelGain,
                Path = new PropertyPath("Pitch"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //横滚绑定
            VelGainR.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.VelGain,
                Path = new PropertyPath("Roll"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            // The velocity group's third box binds to Vert rather than Yaw, so VelGain is given
            // pitch, roll and Vert but no yaw box here.
            VelGainV.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.VelGain,
                Path = new PropertyPath("Vert"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //文字颜色绑定
            VelGainP.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.VelGain.PitchColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Roll colour for the velocity group, bound the same way as the rotate group's
            // colours.
            VelGainR.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.VelGain.RollColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Vertical-axis colour comes from VertColor on the VelGain object.
            VelGainV.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.VelGain.VertColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            #endregion
            #region 抗干扰度双向绑定
            //俯仰数据绑定
            LpGainP.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain,
                Path = new PropertyPath("Pitch"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //横滚绑定
            LpGainR.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain,
                Path = new PropertyPath("Roll"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            // The Lp group is the only one here with four axes: pitch, roll, yaw and Vert, all on
            // the one LpGain object.
            LpGainY.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain,
                Path = new PropertyPath("Yaw"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            // The fourth Lp box binds to Vert; its TextChanged handler passes a different number
            // pair from the other three Lp boxes.
            LpGainV.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain,
                Path = new PropertyPath("Vert"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //文字颜色绑定
            LpGainP.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain.PitchColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Roll colour for the Lp group.
            LpGainR.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain.RollColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Yaw colour for the Lp group, from LpGain.YawColor.
            LpGainY.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain.YawColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Vertical colour for the Lp group, from LpGain.VertColor.
            LpGainV.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.LpGain.VertColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            #endregion
            #region 速度限制双向绑定
            //速度限制纵向限制绑定
            speedLimitLon.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.SpeedLimit,
                Path = new PropertyPath("MaxLonVert"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //横向绑定
            speedLimitLat.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.SpeedLimit,
                Path = new PropertyPath("MaxLatVert"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //垂直绑定
            speedLimitVer.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.SpeedLimit,
                Path = new PropertyPath("MaxVerVert"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //文字颜色绑定
            speedLimitLon.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.SpeedLimit.LonColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // The three speed boxes bind to MaxLonVert, MaxLatVert and MaxVerVert, and their
            // colours come from LonColor, LatColor and VertColor; the property name does not
            // follow the box name letter for letter, so match them by the paths given in this
            // region.
            speedLimitLat.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.SpeedLimit.LatColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // The vertical speed box takes its colour from VertColor on SpeedLimit.
            speedLimitVer.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.SpeedLimit.VertColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            #endregion
            #region 姿态限制双向绑定
            //俯仰数据绑定
            attrLimitP.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.AttrLimit,
                Path = new PropertyPath("PitchLimit"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //横滚双向绑定
            attrLimitR.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.AttrLimit,
                Path = new PropertyPath("RollLimit"),
                Mode = System.Windows.Data.BindingMode.TwoWay

            });
            //文字颜色绑定
            attrLimitP.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.AttrLimit.PitchColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            // Attitude-limit colours come from PitchColor and RollColor on AttrLimit, while its
            // values use PitchLimit and RollLimit.
            attrLimitR.SetBinding(System.Windows.Controls.TextBox.ForegroundProperty, new System.Windows.Data.Binding()
            {
                Source = this.myParent.myParent.ForeGround.BasePage.AttrLimit.RollColor,
                Path = new PropertyPath("Color"),
                Mode = System.Windows.Data.BindingMode.TwoWay
            });
            #endregion
        }
        //内部事件定义
        private event EventHandler<RoutedEventArgs> Bas;
        //外部代码访问内部事件
        public event EventHandler<RoutedEventArgs> Base
        {
            // Custom accessors pass subscriptions straight to the private Bas delegate, so outside
            // code can subscribe and unsubscribe but cannot raise the event itself.
            add { Bas += value; }
            remove { Bas -= value; }
        }

        /// <summary>
        /// Forwards a click to every subscriber of Base, passing the original sender and args
        /// unchanged so handlers see the control that was clicked.
        /// </summary>
        private void Base_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers Bas is null, and calling a null delegate throws, so the call is
            // skipped.
            if (Bas != null)
            {
                Bas(sender, e);
            }
        }

        /// <summary>
        /// Hands each key press in this box to the shared helper's TextInputNum filter; gain and
        /// attitude boxes use this filter, while the speed-limit boxes use TextInputNum_Decimal.
        /// </summary>
        private void StickGainP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Marking Space as handled in the tunnelling preview phase stops it before the TextBox
        /// acts on it, so no space can enter the numeric text; every PreviewKeyDown handler on this
        /// page works the same way.
        /// </summary>
        private void StickGainP_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// On every text change the helper receives the box along with a number pair, here 100 and
        /// 0; in every call on this page the first number is the larger of the two.
        /// </summary>
        private void StickGainP_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.StickGainP,
                100, 0);
        }

        /// <summary>
        /// Same pair as the pitch box, 100 and 0, so both stick gain axes are treated alike.
        /// </summary>
        private void StickGainR_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.StickGainR,
                100, 0);
        }

        /// <summary>
        /// Rotate gain boxes pass 200 and 10; the reset value 100 written by AdvanceDefault_Click
        /// lies between them.
        /// </summary>
        private void RotateGainP_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.RotateGainP,
                200, 10);
        }

        /// <summary>
        /// Same 200 and 10 pair as the other rotate boxes.
        /// </summary>
        private void RotateGainR_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.RotateGainR,
                200, 10);
        }

        /// <summary>
        /// Yaw uses the same 200 and 10 pair as rotate pitch and roll.
        /// </summary>
        private void RotateGainY_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.RotateGainY,
                200, 10);
        }

        /// <summary>
        /// Velocity gain boxes pass 400 and 20, the widest pair on the page.
        /// </summary>
        private void VelGainP_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.VelGainP,
                400, 20);
        }

        /// <summary>
        /// Same 400 and 20 pair as velocity pitch.
        /// </summary>
        private void VelGainR_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.VelGainR,
                400, 20);
        }

        /// <summary>
        /// The vertical velocity box shares the 400 and 20 pair with pitch and roll.
        /// </summary>
        private void VelGainV_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.VelGainV,
                400, 20);
        }

        /// <summary>
        /// Lp pitch, roll and yaw pass 100 and 5.
        /// </summary>
        private void LpGainP_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.LpGainP,
                100, 5);
        }

        /// <summary>
        /// Same 100 and 5 pair as Lp pitch.
        /// </summary>
        private void LpGainR_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.LpGainR,
                100, 5);
        }

        /// <summary>
        /// Same 100 and 5 pair as Lp pitch and roll.
        /// </summary>
        private void LpGainY_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.LpGainY,
                100, 5);
        }

        /// <summary>
        /// Unlike the other three Lp boxes, the vertical one passes 300 and 10; the reset value 100
        /// lies inside both pairs.
        /// </summary>
        private void LpGainV_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.LpGainV,
                300, 10);
        }

        /// <summary>
        /// Lateral speed passes 15 and 2; the reset value 7 lies between them.
        /// </summary>
        private void speedLimitLat_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.speedLimitLat,
                15, 2);
        }

        /// <summary>
        /// Longitudinal speed passes 6 and 2; the reset value 4 lies between them.
        /// </summary>
        private void speedLimitLon_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.speedLimitLon,
                6, 2);
        }

        /// <summary>
        /// The only non-integer pair on the page, 2 and 0.5; the reset value 2 equals the first
        /// number of the pair.
        /// </summary>
        private void speedLimitVer_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.speedLimitVer,
                2d, 0.5);
        }

        /// <summary>
        /// Attitude limits pass 20 and 5; the reset value 12 lies between them.
        /// </summary>
        private void attrLimitP_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.attrLimitP,
                20, 5);
        }

        /// <summary>
        /// Same 20 and 5 pair as the pitch limit.
        /// </summary>
        private void attrLimitR_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNull_Decimal(sender, e, this.attrLimitR,
                20, 5);
        }

        /// <summary>
        /// Roll stick gain uses the same whole-number key filter as pitch.
        /// </summary>
        private void StickGainR_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Blocks Space before the TextBox sees it, as for the pitch box.
        /// </summary>
        private void StickGainR_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for rotate pitch, the plain TextInputNum variant.
        /// </summary>
        private void RotateGainP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked in the preview phase for rotate pitch.
        /// </summary>
        private void RotateGainP_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for rotate roll.
        /// </summary>
        private void RotateGainR_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for rotate roll.
        /// </summary>
        private void RotateGainR_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for rotate yaw.
        /// </summary>
        private void RotateGainY_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for rotate yaw.
        /// </summary>
        private void RotateGainY_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for velocity pitch.
        /// </summary>
        private void VelGainP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for velocity pitch.
        /// </summary>
        private void VelGainP_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for velocity roll.
        /// </summary>
        private void VelGainR_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for velocity roll.
        /// </summary>
        private void VelGainR_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for Lp pitch.
        /// </summary>
        private void LpGainP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for Lp pitch.
        /// </summary>
        private void LpGainP_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for Lp roll.
        /// </summary>
        private void LpGainR_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for Lp roll.
        /// </summary>
        private void LpGainR_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for Lp yaw.
        /// </summary>
        private void LpGainY_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for Lp yaw.
        /// </summary>
        private void LpGainY_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the vertical Lp box.
        /// </summary>
        private void LpGainV_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for the vertical Lp box.
        /// </summary>
        private void LpGainV_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Speed-limit boxes use the TextInputNum_Decimal key filter, matching their text pairs
        /// such as 2 and 0.5 and the reset values written to them.
        /// </summary>
        private void speedLimitLat_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum_Decimal(sender, e);
        }

        /// <summary>
        /// Space blocked for lateral speed.
        /// </summary>
        private void speedLimitLat_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decimal key filter for longitudinal speed.
        /// </summary>
        private void speedLimitLon_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum_Decimal(sender, e);
        }

        /// <summary>
        /// Space blocked for longitudinal speed.
        /// </summary>
        private void speedLimitLon_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decimal key filter for vertical speed, the box whose pair is 2 and 0.5.
        /// </summary>
        private void speedLimitVer_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum_Decimal(sender, e);
        }

        /// <summary>
        /// Attitude limits use the plain key filter, like the gain boxes.
        /// </summary>
        private void attrLimitP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Same plain key filter for the roll limit.
        /// </summary>
        private void attrLimitR_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for the pitch limit.
        /// </summary>
        private void attrLimitP_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Space blocked for the roll limit.
        /// </summary>
        private void attrLimitR_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        private void StickGainP_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void StickGainR_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void RotateGainP_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void RotateGainR_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void RotateGainY_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void VelGainP_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void VelGainR_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void VelGainV_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void LpGainP_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void LpGainR_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void LpGainY_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void LpGainV_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void attrLimitP_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void attrLimitR_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void speedLimitLat_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void speedLimitLon_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void speedLimitVer_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 高级设置页面 设为默认值按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdvanceDefault_Click(object sender, RoutedEventArgs e)
        {
            // The warning is built from two parts joined with a newline, and the second part is
            // the question the Yes/No buttons answer.
            string message = "警告:设置为默认值后当前感度值会被覆盖！！！\n";
            message += "是否将操纵、旋转、速度、和抗干扰度感度值全部设为默认值“100%”?";

            // The modal box blocks until the user chooses; any answer other than Yes, including
            // closing the box, leaves every value unchanged.
            MessageBoxResult dr = System.Windows.MessageBox.Show(message, "感度默认值设置", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (dr == MessageBoxResult.Yes)
            {
                // Values are written as strings straight onto the shared model objects, not into
                // the TextBoxes; the two-way bindings are what carry them back to the boxes on
                // this page.
                myParent.myParent.ForeGround.BasePage.StickGain.Pitch = "100";
                myParent.myParent.ForeGround.BasePage.StickGain.Roll = "100";
                // Each group is followed by a 100 ms sleep on the calling thread, five in all, so
                // the UI is held for about half a second while the reset runs.
                System.Threading.Thread.Sleep(100);
                myParent.myParent.ForeGround.BasePage.RotateGain.Pitch = "100";
                myParent.myParent.ForeGround.BasePage.RotateGain.Roll = "100";
                myParent.myParent.ForeGround.BasePage.RotateGain.Yaw = "100";
                System.Threading.Thread.Sleep(100);
                myParent.myParent.ForeGround.BasePage.VelGain.Pitch = "100";
                myParent.myParent.ForeGround.BasePage.VelGain.Roll = "100";
                myParent.myParent.ForeGround.BasePage.VelGain.Vert = "100";
                System.Threading.Thread.Sleep(100);
                myParent.myParent.ForeGround.BasePage.LpGain.Pitch = "100";
                myParent.myParent.ForeGround.BasePage.LpGain.Roll = "100";
                myParent.myParent.ForeGround.BasePage.LpGain.Yaw = "100";
                myParent.myParent.ForeGround.BasePage.LpGain.Vert = "100";
                System.Threading.Thread.Sleep(100);
                // Besides the gain groups, the reset writes 12 to both attitude limits, which is
                // inside the 20 and 5 pair those boxes use.
                myParent.myParent.ForeGround.BasePage.AttrLimit.PitchLimit = "12";
                myParent.myParent.ForeGround.BasePage.AttrLimit.RollLimit = "12";
                System.Threading.Thread.Sleep(100);
                // Speed limits reset to 7 lateral, 4 longitudinal and 2 vertical, each within or
                // at the edge of that box's pair: 15 and 2, 6 and 2, 2 and 0.5.
                myParent.myParent.ForeGround.BasePage.SpeedLimit.MaxLatVert = "7";
                myParent.myParent.ForeGround.BasePage.SpeedLimit.MaxLonVert = "4";
                myParent.myParent.ForeGround.BasePage.SpeedLimit.MaxVerVert = "2";
            }

        }

        /// <summary>
        /// Key filter for vertical velocity, the plain variant used by the other velocity boxes.
        /// </summary>
        private void VelGainV_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Space blocked for vertical velocity.
        /// </summary>
        private void VelGainV_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same plain key filter as LpGain_Y's other KeyDown handler.
        /// </summary>
        private void LpGainY_KeyDown_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum(sender, e);
        }

        /// <summary>
        /// Applies the same decimal key filter as speedLimitLat_KeyDown.
        /// </summary>
        private void speedLimitLat_KeyDown_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.BasePageAdvanceTextbox.TextInputNum_Decimal(sender, e);
        }
    }
}
