/*
 * WPF page with no code beyond loading the layout from its XAML.
 */
namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 飞机类型界面, 6旋翼.
    /// </summary>
    public partial class BasePagePlaneI6 : Page
    {
        public BasePagePlaneI6()
        {
            // Creates the declared elements.
            this.InitializeComponent();
        }
    }
}
