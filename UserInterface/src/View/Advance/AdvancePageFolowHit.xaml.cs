/*
 * Code-behind for a page whose constructor only loads its XAML layout; it has no state or handlers
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DroneDataLibary;
using UserInterface.Modle;
using UserInterface.Modle.ForeGround.BasePageItem;
using UserInterface.Modle.ForeGround.AdvancePageItems;

namespace UserInterface.View.Advance
{
    /// <summary>
    /// AdvancePageFolowHit.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancePageFolowHit : Page
    {
        public AdvancePageFolowHit()
        {
            InitializeComponent();
        }
    }
}
