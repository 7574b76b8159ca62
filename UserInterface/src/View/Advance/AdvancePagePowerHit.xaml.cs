using System.Windows.Controls;

namespace UserInterface.View.Advance
{
    public partial class AdvancePagePowerHit : Page
    {
        /// <summary>
        /// Hint page with no logic; its content is defined in XAML.
        /// </summary>
        public AdvancePagePowerHit()
        {
            this.InitializeComponent();
        }
    }
}
