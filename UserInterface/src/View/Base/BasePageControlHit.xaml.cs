/*
 * Code-behind for a WPF page; everything shown is defined in its XAML.
 */
namespace UserInterface.View.Base
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 显示控制界面提示.
    /// </summary>
    public partial class BasePageControlHit : Page
    {
        public BasePageControlHit()
        {
            // Loads that markup.
            this.InitializeComponent();
        }
    }
}
