/*
 * Code-behind for a WPF page that is defined entirely in XAML; its constructor only calls
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace UserInterface.View.Base.BasePageGNSFixHit
{
    /// <summary>
    /// BasePageFixIMDGNSHit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageFixIMDGNSHit : System.Windows.Controls.Page
    {
        public BasePageFixIMDGNSHit()
        {
            InitializeComponent();
        }
    }
}
