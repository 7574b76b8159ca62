/*
 * Code-behind for a WPF page that is defined entirely in XAML; its constructor only calls
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    /// <summary>
    /// BasePagePlaneX4_8.xaml 的交互逻辑
    /// </summary>
    public partial class BasePagePlaneX4_8 : System.Windows.Controls.Page
    {
        public BasePagePlaneX4_8()
        {
            InitializeComponent();
        }
    }
}
