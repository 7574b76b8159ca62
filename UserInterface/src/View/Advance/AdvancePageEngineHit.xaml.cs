using System.Windows.Controls;

namespace UserInterface.View.Advance
{
    public partial class AdvancePageEngineHit : Page
    {
        /// <summary>
        /// Hint page with no logic; everything shown comes from its XAML.
        /// </summary>
        public AdvancePageEngineHit()
        {
            this.InitializeComponent();
        }
    }
}
