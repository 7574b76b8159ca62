/*
 * Code-behind for a WPF page; its only code is the constructor, which loads the XAML-declared
 * controls.
 */
using System.Windows;
using System.Windows.Controls;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    //
    // Summary:
    //     System.Windows.Controls.Page
    //     派生类
    public partial class BasePagePlaneI4 : Page 
    {
        // Methods
        public BasePagePlaneI4()
        {
            this.InitializeComponent();
        }
    }
}
