using System.Windows.Controls;

namespace UserInterface.View.Base.BasePagePlaneTypeHit
{
    public partial class BasePagePlaneCustonHit : Page
    {
        /// <summary>
        /// Hint page with no logic; its content is defined in XAML.
        /// </summary>
        public BasePagePlaneCustonHit()
        {
            InitializeComponent();
        }
    }
}
