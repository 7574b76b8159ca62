/*
 * Code-behind for a hint page whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace UserInterface.View.Advance
{
    public partial class AdvancePageProtectHit : Page
    {
        public AdvancePageProtectHit()
        {
            this.InitializeComponent();
        }
    }
}
