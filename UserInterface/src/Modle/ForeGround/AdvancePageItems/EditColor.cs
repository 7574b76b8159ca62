/*
 * Wraps one SolidColorBrush, black at first, as a bindable Color, so a view can bind a control's
 * Foreground to it and recolor that control by assigning a new brush. Every assignment raises
 * PropertyChanged, even when the same brush is set again.
 */
using System.ComponentModel;
using System.Windows.Media;
using UserInterface.Modle.ForeGround.AdvancePageItems;
namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    public class EditColor : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 触发PropertyChanged事件的方法
        /// </summary>
        /// <param name="proper"></param>
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                //this调用此方法的对象，也可以为null 
                //PropertyChanged为PropertyChangedEventArgs的一个实例
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        #endregion

        private SolidColorBrush color = Brushes.Black;
        public SolidColorBrush Color { get { return color; } set { color = value; NotifyPropertyChange("Color"); } }
    }
}
