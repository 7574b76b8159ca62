/*
 * Holds one two-state setting, a calibration state and two calibration display texts as bindable
 * properties, and passes edits on to the shared ForeGroundData. ELEValue, ELESmall and ELEBig are
 * coupled, so writing any one of them keeps the other two consistent. Two radio-style controls and
 * a numeric value therefore stay in agreement. Unless mask is set, a changed value calls
 * UpdateDataAPU2 and restarts the APU2 refresh timer. The display texts only raise
 * PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    public class AdvanceEle:INotifyPropertyChanged
    {
        private ForeGroundData BaseData;

        private String eleCailButonShow = "开始校准";
        private String eleCailLabShow = "";

        /// <summary>
        /// When true, setters still update local state and notifications but skip every BaseData
        /// call.
        /// </summary>
        public bool mask = false;
        public short myEleValue;
        private bool eleSmall = true;
        private bool eleBig;
        private Byte eleCailState = 0;

        public event PropertyChangedEventHandler PropertyChanged;
        public AdvanceEle(ForeGroundData BaseData)
            
        {
            this.BaseData = BaseData;
        }
        private void NotifyPropertyChange(String proper)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        public short ELEValue
        {
            set
            {
                // Any nonzero value ends as 1. For example, setting 5 turns ELESmall off, then
                // ELEBig's setter writes ELEValue = 1, which re-enters here and replaces 5. The
                // equality check stops the re-entry from looping. ELEValue itself raises no
                // PropertyChanged.
                if (ELEValue != value)
                {
                    myEleValue = value;
                    ELESmall = !Convert.ToBoolean(value);
                    ELEBig = Convert.ToBoolean(value);
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
            get { return myEleValue; }
        }

        public bool ELESmall
        {
            set
            {
                if (eleSmall != value)
                {
                    eleSmall = value;
                    // Only the true side writes ELEValue; clearing this flag alone leaves the
                    // value unchanged until ELEBig is set.
                    if (value)
                    {
                        ELEValue = 0;
                    }
                    NotifyPropertyChange("ELESmall");
                }
            }
            get { return eleSmall; }
        }

        public bool ELEBig
        {
            set
            {
                if (eleBig != value)
                {
                    eleBig = value;
                    if (value)
                    {
                        ELEValue = 1;
                    }
                    NotifyPropertyChange("ELEBig");
                }
            }
            get { return eleBig; }
        }

        public byte ELECailState
        {
            // Calls UpdateDataAPU2 on every write while mask is false, even an unchanged one, and
            // raises no PropertyChanged.
            set { eleCailState = value; if (!mask) { BaseData.UpdateDataAPU2(); }}
            get { return eleCailState; }
        }

        public String ELECailButonShow
        {
            set{
                if(eleCailButonShow!=value)
                {
                    eleCailButonShow=value;
                    NotifyPropertyChange("ELECailButonShow");
                }
            }
            get { return eleCailButonShow; }
        }

        public String ElECailLabShow
        {
            set
            {
                if (eleCailLabShow != value)
                {
                    eleCailLabShow = value;
                    NotifyPropertyChange("ElECailLabShow");
                }
            }
            get { return eleCailLabShow; }
        }
    }
}
