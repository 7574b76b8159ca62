/*
 * Code-behind for a hint page that only loads its markup when constructed.
 */
using System.Windows.Controls;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    public partial class BasePagePlaneY6 : Page
    {
        public BasePagePlaneY6()
        {
            this.InitializeComponent();
        }
    }
}
