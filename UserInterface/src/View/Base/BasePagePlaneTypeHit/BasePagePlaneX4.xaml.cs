using System.Windows.Controls;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    public partial class BasePagePlaneX4 : Page
    {
        /// <summary>
        /// Hint page with no logic; its content is defined in XAML.
        /// </summary>
        public BasePagePlaneX4()
        {
            InitializeComponent();
        }
    }
}
