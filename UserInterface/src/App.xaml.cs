using System.Windows;

namespace UserInterface
{
    public partial class App : Application
    {
    }
}
