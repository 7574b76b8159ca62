/*
 * Code-behind for a page that only loads its XAML. The constructor that takes a parent stores it
 * but sets up no bindings or handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePageEngineContent.xaml 的交互逻辑
    /// </summary>
    public partial class BasePageEngineContent : Page
    {
        private BasePage myParent;

        public BasePageEngineContent()
        {
            InitializeComponent();
        }

        public BasePageEngineContent(BasePage myParent)
        {
            this.myParent = myParent;
            InitializeComponent();
        }
    }
}
