/*
 * Code-behind for a page that only loads its XAML markup and has no logic of its own.
 */
using System.Windows.Controls;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageThreeMagneticHit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageThreeMagneticHit : Page
    {
        public BasePageThreeMagneticHit()
        {
            InitializeComponent();
        }
    }
}
