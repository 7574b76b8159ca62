/*
 * WPF page code-behind whose constructor only calls InitializeComponent to build the controls
 * declared in its XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace UserInterface.View.Base
{
    //
    // Summary:
    //     System.Windows.Controls.Page
    //     派生类
    public partial class BasePageSensibilidadeAdvance :Page
    {
        // Methods
        public  BasePageSensibilidadeAdvance()
        {
            this.InitializeComponent();
        }
    }
}
