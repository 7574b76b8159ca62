/*
 * Contract for an onMainPageImuPos handler taking RoutedEventArgs.
 */
using System.Windows; 
using System.Windows.Controls; 

namespace UserInterface.View.Main.Interface
{
    public interface IMainPageImuPos
    {
        void onMainPageImuPos(object sender, RoutedEventArgs e);
    }
}
