/*
 * Code-behind for a page that only loads its XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    /// <summary>
    /// BasePagePlaneV8Hit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePagePlaneV8Hit : Page
    {
        public BasePagePlaneV8Hit()
        {
            InitializeComponent();
        }
    }
}
