/*
 * Code-behind for a hint page; the constructor just loads the markup.
 */
using System.Windows.Controls;

namespace UserInterface.View.Base
{
    public partial class BasePagePlaneHit : Page
    {
        public BasePagePlaneHit()
        {
            this.InitializeComponent();
        }
    }
}
