using System.Windows.Controls;

namespace UserInterface.View.Base
{
    public partial class BasePageFixIMUDirectionHit : Page
    {
        /// <summary>
        /// Hint page with no logic; everything shown comes from its XAML.
        /// </summary>
        public BasePageFixIMUDirectionHit()
        {
            InitializeComponent();
        }
    }
}
