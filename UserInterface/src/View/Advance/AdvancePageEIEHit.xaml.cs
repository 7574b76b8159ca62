/*
 * Code-behind for a WPF page whose content is declared only in XAML.
 */
namespace UserInterface.View.Advance
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 终点搜索提示.
    /// </summary>
    public partial class AdvancePageEIEHit : Page
    {
        public AdvancePageEIEHit()
        {
            // Loads that markup.
            this.InitializeComponent();
        }
    }
}
