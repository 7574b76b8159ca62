/*
 * WPF page code-behind with no logic beyond loading its XAML.
 */
namespace UserInterface.View.Advance
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 喷洒最小速度提示.
    /// </summary>
    public partial class AdvanceFamingHit : Page
    {
        public AdvanceFamingHit()
        {
            // Builds the elements declared in XAML.
            this.InitializeComponent();
        }
    }
}
