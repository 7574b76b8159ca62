using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using UserInterface.Modle.ForeGround.AdvancePageItems;
using UserInterface.TextInputIimit;

namespace UserInterface.View.Base
{
    /// <summary>
    /// Base, attitude and stabilisation gains; the basic counterpart of BasePageGainContentAdvance.
    /// </summary>
    public partial class BasePageGainContentBase : Page
    {
        private BasePage myParent;
        private Inputlimit BasePageGainBaseTextbox = new Inputlimit();

        public BasePageGainContentBase(BasePage myParent)
        {
            this.myParent = myParent;
            InitializeComponent();
            initBinding();
        }

        /// <summary>
        /// Binds each box two ways to its gain field (a change is sent through UpdateDataAPU1 by
        /// the model) and its Foreground to the field's colour.
        /// </summary>
        private void initBinding()
        {
            var page = myParent.myParent.ForeGround.BasePage;
            bind(BaseGainP, page.BaseGain, "Pitch", page.BaseGain.PitchColor);
            bind(BaseGainR, page.BaseGain, "Roll", page.BaseGain.RollColor);
            bind(BaseGainY, page.BaseGain, "Yaw", page.BaseGain.YawColor);
            bind(BaseGainV, page.BaseGain, "Vert", page.BaseGain.VertColor);
            bind(AttGainP, page.AttGain, "Pitch", page.AttGain.PitchColor);
            bind(AttGainR, page.AttGain, "Roll", page.AttGain.RollColor);
            bind(AttGainY, page.AttGain, "Yaw", page.AttGain.YawColor);
            bind(StabGainP, page.StabGain, "Pitch", page.StabGain.PitchColor);
            bind(StabGainR, page.StabGain, "Roll", page.StabGain.RollColor);
            bind(StabGainY, page.StabGain, "Yaw", page.StabGain.YawColor);
            bind(StabGainV, page.StabGain, "Vert", page.StabGain.VertColor);
        }

        private static void bind(TextBox box, object gain, string path, EditColor color)
        {
            InputMethod.SetIsInputMethodEnabled(box, false);
            box.SetBinding(TextBox.TextProperty, new Binding() { Source = gain, Path = new PropertyPath(path), Mode = BindingMode.TwoWay });
            box.SetBinding(TextBox.ForegroundProperty, new Binding() { Source = color, Path = new PropertyPath("Color"), Mode = BindingMode.TwoWay });
        }

        private event EventHandler<RoutedEventArgs> adv;
        /// <summary>
        /// Raised by the advanced-settings button; BasePage swaps the Gain tab to the advanced pages.
        /// </summary>
        public event EventHandler<RoutedEventArgs> Adv
        {
            add { adv += value; }
            remove { adv -= value; }
        }

        private void Adv_Click(object sender, RoutedEventArgs e)
        {
            if (adv != null)
            {
                adv(sender, e);
            }
        }

        private void Gain_KeyDown(object sender, KeyEventArgs e)
        {
            BasePageGainBaseTextbox.TextInputNum(sender, e);
        }

        private void Gain_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Base and attitude gains are sent when within 20 to 500, stabilisation gains within 10 to
        /// 2000 (the ranges UpdateDataAPU1 accepts).
        /// </summary>
        private void Gain_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePageGainBaseTextbox.TextInputNull_Decimal(sender, e, (TextBox)sender, 500, 20);
        }

        private void StabGain_TextChanged(object sender, TextChangedEventArgs e)
        {
            BasePageGainBaseTextbox.TextInputNull_Decimal(sender, e, (TextBox)sender, 2000, 10);
        }
    }
}
