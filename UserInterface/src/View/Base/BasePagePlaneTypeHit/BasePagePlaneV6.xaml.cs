using System.Windows.Controls;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    public partial class BasePagePlaneV6 : Page
    {
        /// <summary>
        /// Hint page with no logic; everything shown comes from its XAML.
        /// </summary>
        public BasePagePlaneV6()
        {
            InitializeComponent();
        }
    }
}
