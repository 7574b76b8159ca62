/*
 * Code-behind for a page that just loads its XAML layout, with no behaviour added in code.
 */
using System.Windows;
using System.Windows.Controls;


namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageTwoMagneticHit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageTwoMagneticHit : Page
    {
        public BasePageTwoMagneticHit()
        {
            InitializeComponent();
        }
    }
    //end class
}
