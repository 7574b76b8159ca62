/*
 * Code-behind for a WPF page whose content comes entirely from its XAML; the constructor only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    /// <summary>
    /// BasePagePlaneIY6.xaml 的交互逻辑
    /// </summary>
    public partial class BasePagePlaneIY6 : System.Windows.Controls.Page
    {
        public BasePagePlaneIY6()
        {
            InitializeComponent();
        }
    }
}
