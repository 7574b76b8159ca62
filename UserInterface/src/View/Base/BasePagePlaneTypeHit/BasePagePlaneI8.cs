/*
 * WPF page whose constructor only loads the layout declared in its XAML markup; it holds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using UserInterface.Modle;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    /// <summary>
    /// BasePagePlaneI8.xaml 的交互逻辑
    /// </summary>
    public partial class BasePagePlaneI8 : Page
    {
        public BasePagePlaneI8()
        {
            InitializeComponent();
        }
    }
}
