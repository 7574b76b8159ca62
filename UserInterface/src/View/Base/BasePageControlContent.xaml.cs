using System.Windows;
using System.Windows.Controls;

namespace UserInterface.View.Base
{
    /// <summary>
    /// RC channels CH1 to CH12 (Min, Mid, Max and the scaled Current) and the calibration switch.
    /// </summary>
    public partial class BasePageControlContent : Page
    {
        private BasePage myParent;

        /// <summary>
        /// The rows bind in the XAML to the CH1..CH12 items of the base page model.
        /// </summary>
        public BasePageControlContent(BasePage myParent)
        {
            this.myParent = myParent;
            InitializeComponent();
            DataContext = myParent.myParent.ForeGround.BasePage;
        }

        /// <summary>
        /// While BaseChannel is on, the live APU1 handler widens the CH1 to CH4 ranges to the stick
        /// travel seen.
        /// </summary>
        private void BaseChannel_Checked(object sender, RoutedEventArgs e)
        {
            myParent.myParent.ForeGround.BasePage.BaseChannel = true;
        }

        /// <summary>
        /// Ends the calibration: the ranges are sent with the APU1 data, and the refresh timer then
        /// reads back what the aircraft stored.
        /// </summary>
        private void BaseChannel_Unchecked(object sender, RoutedEventArgs e)
        {
            myParent.myParent.ForeGround.BasePage.BaseChannel = false;
            myParent.myParent.ForeGround.UpdateDataAPU1();
            myParent.myParent.ForeGround.BaseApu1ReflushTimerRestart();
        }
    }
}
