/*
 * Holds no state or handlers; the page's content comes from its XAML.
 */
namespace UserInterface.View.Advance
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 喷洒界面提示.
    /// </summary>
    public partial class AdvancePageLimitHit : Page
    {
        public AdvancePageLimitHit()
        {
            // Builds that content.
            this.InitializeComponent();
        }
    }
}
