/*
 * WPF page whose constructor only loads its markup-defined layout; no other behaviour is defined
 * here.
 */
using System.Windows;
using System.Windows.Controls;
using UserInterface.Modle;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageFixHit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageFixHit : Page
    {
        public BasePageFixHit()
        {
            InitializeComponent();
        }
    }
}
