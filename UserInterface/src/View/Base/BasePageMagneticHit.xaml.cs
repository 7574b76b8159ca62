/*
 * Code-behind for a hint page with no logic of its own; it only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Timers;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageMagneticHit.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageMagneticHit : Page
    {
        public BasePageMagneticHit()
        {
            InitializeComponent();
        }
    }
}
