/*
 * WPF page code-behind that only loads its XAML.
 */
namespace UserInterface.View.Advance
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 水泵设置时提示.
    /// </summary>
    public partial class AdvancePagePumpEIEHit : Page
    {
        public AdvancePagePumpEIEHit()
        {
            // Without this call the elements declared in XAML are never created.
            this.InitializeComponent();
        }
    }
}
