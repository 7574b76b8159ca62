/*
 * Code-behind for a WPF page that is defined entirely in XAML; its constructor only loads that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace UserInterface.View.Base.BasePageGNSFixHit
{
    /// <summary>
    /// BasePageFixDGNSAHit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageFixDGNSAHit : System.Windows.Controls.Page
    {
        public BasePageFixDGNSAHit()
        {
            InitializeComponent();
        }
    }
}
