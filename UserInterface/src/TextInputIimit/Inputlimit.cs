/*
 * Provides KeyDown filters and TextChanged validators shared by numeric text boxes. The three key
 * filters first turn Return into a move to the next focusable element. They then accept digits and
 * editing keys and reject everything else by setting Handled; the decimal filter also allows one
 * period and the signed filter allows minus keys. The validators rewrite or clear malformed text,
 * parse the rest, and set the box's Foreground to red outside min..max and black otherwise.
 * Assigning Text inside a TextChanged handler raises TextChanged again, so each validator also
 * runs on its own corrected text.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System;


namespace UserInterface.TextInputIimit
{
    class Inputlimit
    {

        private SolidColorBrush myNormalColor = Brushes.Black;
        public SolidColorBrush NormalColor { get { return myNormalColor; } }
        private SolidColorBrush myOutOfRangeColor = Brushes.Red;
        public SolidColorBrush OutOfRangeColor { get { return myOutOfRangeColor; } }

        public Inputlimit()
        {

        }
        /// <summary>
        /// Return is marked handled above and also ends up handled below, because no later branch
        /// accepts it.
        /// </summary>
        public void TextInputNum(object sender, KeyEventArgs e)
        {
            try
            {
                //"换行"时，切换至下一行
                if (e.Key == Key.Return)
                {
                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

                    if (keyboardFocus != null)
                    {
                        keyboardFocus.MoveFocus(request);
                    }
                    e.Handled = true;
                }
            }
            catch
            {
            }
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
             (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Tab))
            {
                e.Handled = false;
                return;
            }
            // Top-row digits pass unless the modifier state is exactly Shift, which keeps shifted
            // symbols such as '!' out; && binds tighter than ||, so Tab passes whatever the
            // modifiers.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) && e.KeyboardDevice.Modifiers != ModifierKeys.Shift || e.Key == Key.Tab)
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }
        public void TextInputNum_Decimal(object sender, KeyEventArgs e)
        {
            try
            {
                //"换行"时，切换至下一行
                if (e.Key == Key.Return)
                {
                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

                    if (keyboardFocus != null)
                    {
                        keyboardFocus.MoveFocus(request);
                    }
                    e.Handled = true;
                }
            }
            catch
            {
            }

            // Expects sender to be the TextBox raising the event, since its Text is read to reject
            // a second period.
            TextBox tb = sender as TextBox;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
             (e.Key == Key.Decimal || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Tab))
            {
                // Only one '.' is allowed: with "3.5" present, a further Decimal key is rejected
                // wherever the caret is.
                if (tb.Text.Contains(".") && (e.Key == Key.Decimal))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
                return;
            }
            if (((e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.OemPeriod) && e.KeyboardDevice.Modifiers != ModifierKeys.Shift
                || e.Key == Key.Tab)
            {
                if (tb.Text.Contains(".") && (e.Key == Key.OemPeriod))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }
        public void TextInputNumSInt(object sender, KeyEventArgs e)
        {
            try
            {
                //"换行"时，切换至下一行
                if (e.Key == Key.Return)
                {
                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

                    if (keyboardFocus != null)
                    {
                        keyboardFocus.MoveFocus(request);
                    }
                    e.Handled = true;
                }
            }
            catch
            {
            }
            // Minus keys are accepted anywhere and any number of times here; TextInputNull_S
            // removes minus signs after the first character.
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Tab||e.Key==Key.OemMinus||e.Key==Key.Subtract))
            {
                e.Handled = false;
                return;
            }
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) && e.KeyboardDevice.Modifiers != ModifierKeys.Shift
                || e.Key == Key.Tab||e.Key==Key.OemMinus||e.Key==Key.Subtract)
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Integer-bound overload. A lone "-", or text starting with "." or "-.", is cleared; empty
        /// text is left alone. Other text is parsed and colored, and a parse failure such as "1a"
        /// is swallowed, keeping the previous color.
        /// </summary>
        public void TextInputNull_Decimal(object sender, System.Windows.Controls.TextChangedEventArgs e,TextBox Textbox, int max, int min)
        {
            try
            {
                if (Textbox.Text != "" && Textbox.Text.Substring(0,1)!="." && Textbox.Text != "-")
                {
                    // Reached only when the text starts with "-" and is longer than one character,
                    // so Substring(1,1) is in range; "-.5" is cleared here.
                    if(Textbox.Text.Substring(0,1)=="-"&&Textbox.Text.Substring(1,1)==".")
                    {
                        Textbox.Text = "";
                        e.Handled = true;
                        return;
                    }
                    double value = Convert.ToDouble(Textbox.Text);
                    // Bounds are inclusive: with min 0 and max 60, "60" shows black and "60.1"
                    // red.
                    if(value<min||value>max)
                            Textbox.Foreground = OutOfRangeColor;
                    else
                        Textbox.Foreground = NormalColor;
                }
                else
                {
                    //为空时无动作
                    if (Textbox.Text == "")
                    {
                        e.Handled = true;
                        return;
                    }
                    //仅有一位小数点时消除数字
                    Textbox.Text = "";
                    e.Handled = true;
                    return;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Double overload, chosen whenever either bound is a double. A leading "." before digits
        /// becomes "0.", so ".5" reads "0.5". Any parse exception, such as for a lone ".", clears
        /// the box.
        /// </summary>
        public void TextInputNull_Decimal(object sender, System.Windows.Controls.TextChangedEventArgs e, TextBox Textbox, double max, double min)
        {
            try
            {
                if (Textbox.Text != "")
                {
                    // Rewriting to "0." raises TextChanged again; the new text starts with '0', so
                    // the second pass goes straight to parsing.
                    if (Textbox.Text.Substring(0, 1) == "." && Textbox.Text.Length > 1)
                    {
                        //数字格式化
                        Textbox.Text = "0." + Textbox.Text.Substring(1, Textbox.Text.Length - 1);
                    }
                    // A lone "-" throws here as well, so this overload clears it; "-5" parses and
                    // turns red when min is 0.
                    double value = Convert.ToDouble(Textbox.Text);
                    if (value < min || value > max)
                        Textbox.Foreground = OutOfRangeColor;
                    else
                        Textbox.Foreground = NormalColor;
                }
                else
                {
                    //为空时无动作
                    if (Textbox.Text == "")
                    {
                        e.Handled = true;
                        return;
                    }
                    Textbox.Text = "";
                    e.Handled = true;
                    return;
                }
            }
            catch
            {
                Textbox.Text = "";
            }
        }
        /// <summary>
        /// Signed-integer validator. A lone "-" is left as typed, with its color unchanged.
        /// </summary>
        public void TextInputNull_S(object sender, System.Windows.Controls.TextChangedEventArgs e, TextBox Textbox, double max, double min)
        {
            try
            {
                if (Textbox.Text == "-")
                {
                    return;

                }
                
                // Parsing as Int16 first sends anything that is not a whole number in the short
                // range, such as "1.5", "40000" or "", to the catch.
                short temp = Convert.ToInt16(Textbox.Text);
                double value = Convert.ToDouble(Textbox.Text);
                if (value < min || value > max)
                    Textbox.Foreground = OutOfRangeColor;
                else
                    Textbox.Foreground = NormalColor;
            }
            catch
            {
                // Keeps the first character and removes every later "-". For example, "5-3"
                // becomes "53" and "-1-" becomes "-1". Text over the short range, such as "40000",
                // is still range-checked as a double. Text that still does not parse, such as "5_",
                // shows as out of range.
                if (Textbox.Text.Length >= 2)
                {
                    // Empty or one-character failures such as "" or "a" skip this block, so their
                    // color stays as it was. When this rewrite changes Text, TextChanged runs the
                    // method again on the cleaned text.
                    Textbox.Text = Textbox.Text.Substring(0, 1) + Textbox.Text.Substring(1, Textbox.Text.Length - 1).Replace("-", "");
                    if (Textbox.Text == "-")
                    {
                        Textbox.Foreground = OutOfRangeColor;
                        return;
                    }
                    double value;
                    if (!double.TryParse(Textbox.Text, out value) || value < min || value > max)
                        Textbox.Foreground = OutOfRangeColor;
                    else
                        Textbox.Foreground = NormalColor;
                }
            }
        }
    }
}
