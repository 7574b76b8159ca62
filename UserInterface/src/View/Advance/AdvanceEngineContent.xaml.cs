using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using UserInterface.TextInputIimit;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// Engine level, gain and rpm of the advanced page.
    /// </summary>
    public partial class AdvanceEngineContent : Page
    {
        private Inputlimit AdvancePageEngineTextbox = new Inputlimit();
        private AdvancePage myParent;
        public AdvanceEngineContent(AdvancePage myParent)
        {
            this.myParent = myParent;
            InitializeComponent();
            initBinding();
        }

        /// <summary>
        /// Each radio button is bound TwoWay to its level flag; checking one sets EngainValue,
        /// which sends the settings.
        /// </summary>
        private void initBinding()
        {
            RadioButton[] levels = { EngineL1, EngineL2, EngineL3, EngineL4, EngineL5 };
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i].SetBinding(RadioButton.IsCheckedProperty, new Binding()
                {
                    Source = myParent.myParent.ForeGround.AdvancePage.Engine,
                    Path = new PropertyPath("EngineStateL" + (i + 1)),
                    Mode = BindingMode.TwoWay
                });
            }
        }

        /// <summary>
        /// Eng raises no change notification, so the boxes are filled from it whenever the tab is
        /// shown, after the tab handler has synced it.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            EngGain.Text = Convert.ToString(myParent.myParent.ForeGround.AdvancePage.Eng.EngGain);
            Rpm.Text = Convert.ToString(myParent.myParent.ForeGround.AdvancePage.Eng.Rpm);
        }

        /// <summary>
        /// Stores gain and rpm into Eng and sends the settings; text that does not fit a byte or
        /// an Int16 changes nothing.
        /// </summary>
        private void EngInput_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte gain = Convert.ToByte(EngGain.Text);
                short rpm = Convert.ToInt16(Rpm.Text);
                myParent.myParent.ForeGround.AdvancePage.Eng.EngGain = gain;
                myParent.myParent.ForeGround.AdvancePage.Eng.Rpm = rpm;
                myParent.myParent.ForeGround.UpdateDataAPU2();
                myParent.myParent.ForeGround.AdvanceApu2ReflushTimerRestart();
            }
            catch
            {
            }
        }

        private void EngText_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancePageEngineTextbox.TextInputNum(sender, e);
        }
    }
}
