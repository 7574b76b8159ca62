/*
 * Holds two text states for a data-bound view. Both start at the literal "需要", and each setter
 * raises PropertyChanged with its property name so bound controls refresh.
 */
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    public class MainIMUCai:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached, because setting a property before any
        /// binding subscribes would otherwise throw a null reference error.
        /// </summary>
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }

        private string myAccCaiState = "需要";
        public string AccCaiState
        {
            get { return myAccCaiState; }
            set
            {
                myAccCaiState = value;
                NotifyPropertyChange("AccCaiState");
            }
        }

        private string myGryCaiState = "需要";
        public string GryCaiState
        {
            get { return myGryCaiState; }
            set
            {
                myGryCaiState = value;
                NotifyPropertyChange("GryCaiState");
            }
        }
    }
}
