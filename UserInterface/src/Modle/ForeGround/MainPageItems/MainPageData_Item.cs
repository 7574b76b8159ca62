/*
 * Display items that WPF bindings can observe. Each class stores its values as strings with
 * starting defaults and raises PropertyChanged with the property's name after every set.
 * MainProtected holds one State, which starts as "悬停降落". MainGain holds Pitch, Roll, Yaw and Vert,
 * each starting at "100%".
 */
using System;
using System.ComponentModel;

namespace UserInterface.Modle.ForeGround.MainPageItems
{
    /// <summary>
    /// 保护模式
    /// </summary>
    public class MainProtected : INotifyPropertyChanged
    {
        private string state = "悬停降落";
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only while a handler is attached. The name passed must match the
        /// property name exactly, or bound controls will not refresh.
        /// </summary>
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        public string State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                // Notifies on every assignment, even when the new value equals the old one.
                NotifyPropertyChange("State");
            }
        }
    }
    /// <summary>
    /// 油门增益
    /// </summary>
    public class MainGain : INotifyPropertyChanged
    {

        private String pitch="100%";
        private String roll="100%";
        private String yaw="100%";
        private String vert="100%";
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(string proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        public String Pitch
        {
            get 
            {
                return pitch;
            }
            set
            {
                pitch = value;
                NotifyPropertyChange("Pitch");
            }
        }
        public String Roll
        {
            get
            {
                return roll;
            }
            set
            {
                roll = value;
                NotifyPropertyChange("Roll");
            }
        }
        public String Yaw
        {
            get
            {
                return yaw;
            }
            set
            {
                yaw = value;
                NotifyPropertyChange("Yaw");
            }
        }
        public String Vert
        {
            get
            {
                return vert;
            }
            set
            {
                vert = value;
                NotifyPropertyChange("Vert");
            }
        }
    }
         
    }
