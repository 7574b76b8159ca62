/*
 * Keeps five mutually exclusive engine-level flags, L1 to L5, in step with a single numeric level
 * for data binding. Writing EngainValue sets the matching flag true and the rest false. Writing a
 * flag true writes its number back into EngainValue, and the equality guard on every setter stops
 * this from looping. Each real change of EngainValue calls the shared ForeGroundData to update its
 * APU2 data and restart its refresh timer, unless mask is set.
 */
using System.ComponentModel;
using DroneDataLibary.Proxy;

namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    public class AdvanceEngine : INotifyPropertyChanged
    {
        private ForeGroundData BaseData;
        /// <summary>
        /// When true, changes to EngainValue only update the flags and raise notifications, and the
        /// ForeGroundData update and timer restart are skipped.
        /// </summary>
        public bool mask = false;
        /// <summary>
        /// L1 starts true while engainValue starts at 0, so the flags show level 1 before any level
        /// has been written.
        /// </summary>
        private bool engineStateL1 = true, engineStateL2 = false, engineStateL3 = false, engineStateL4 = false, engineStateL5 = false;
        private short engainValue = 0;

        public short EngainValue
        {
            get { return engainValue; }
            set
            {
                // This guard ends the round trip: when a flag setter writes back the level just
                // stored, it finds the value unchanged and returns.
                if (engainValue != value)
                {
                    engainValue = value;
                    // Values 1 to 5 select their own flag, and any other value falls to default
                    // and selects L1. Example: writing 0 while L2 is set turns L1 on, and L1's
                    // setter writes EngainValue = 1 in a nested call. The stored level therefore
                    // ends as 1, and the update below runs once for the nested change and once for
                    // the outer one.
                    switch (engainValue)
                    {
                        case 1:
                            EngineStateL1 = true;
                            EngineStateL2 = false;
                            EngineStateL3 = false;
                            EngineStateL4 = false;
                            EngineStateL5 = false;
                            break;
                        case 2:
                            EngineStateL1 = false;
                            EngineStateL2 = true;
                            EngineStateL3 = false;
                            EngineStateL4 = false;
                            EngineStateL5 = false;
                            break;
                        case 3:
                            EngineStateL1 = false;
                            EngineStateL2 = false;
                            EngineStateL3 = true;
                            EngineStateL4 = false;
                            EngineStateL5 = false;
                            break;
                        case 4:
                            EngineStateL1 = false;
                            EngineStateL2 = false;
                            EngineStateL3 = false;
                            EngineStateL4 = true;
                            EngineStateL5 = false;
                            break;
                        case 5:
                            EngineStateL1 = false;
                            EngineStateL2 = false;
                            EngineStateL3 = false;
                            EngineStateL4 = false;
                            EngineStateL5 = true;
                            break;
                        default:
                            EngineStateL1 = true;
                            EngineStateL2 = false;
                            EngineStateL3 = false;
                            EngineStateL4 = false;
                            EngineStateL5 = false;
                            break;
                    }
                    // Runs only after all five flags have been set for the new level.
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU2();
                        BaseData.AdvanceApu2ReflushTimerRestart();
                    }
                }
            }
        }
        /// <summary>
        /// BaseData must be non-null before EngainValue changes with mask false, because that path
        /// calls into it.
        /// </summary>
        public AdvanceEngine(ForeGroundData BaseData)
        {
            this.BaseData = BaseData;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChange(string proper)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(proper));
            }
        }
        public bool EngineStateL1
        {
            get { return engineStateL1; }
            set
            {
                if (engineStateL1 != value)
                {
                    engineStateL1 = value;
                    NotifyPropertyChange("EngineStateL1");
                    // Only turning a flag on drives the level. Turning it off leaves EngainValue
                    // alone, so clearing the flags directly keeps the old level.
                    if (value)
                    {
                        EngainValue = 1;
                    }
                }
            }
        }

        public bool EngineStateL2
        {
            get { return engineStateL2; }
            set
            {
                if (engineStateL2 != value)
                {
                    engineStateL2 = value;
                    NotifyPropertyChange("EngineStateL2");
                    if (value)
                    {
                        EngainValue = 2;
                    }
                }
            }
        }

        public bool EngineStateL3
        {
            get { return engineStateL3; }
            set
            {
                if (engineStateL3 != value)
                {
                    engineStateL3 = value;
                    NotifyPropertyChange("EngineStateL3");
                    if (value)
                    {
                        EngainValue = 3;
                    }
                }
            }
        }

        public bool EngineStateL4
        {
            get { return engineStateL4; }
            set
            {
                if (engineStateL4 != value)
                {
                    engineStateL4 = value;
                    NotifyPropertyChange("EngineStateL4");
                    if (value)
                    {
                        EngainValue = 4;
                    }
                }
            }
        }

        public bool EngineStateL5
        {
            get { return engineStateL5; }
            set
            {
                if (engineStateL5 != value)
                {
                    engineStateL5 = value;
                    NotifyPropertyChange("EngineStateL5");
                    if (value)
                    {
                        EngainValue = 5;
                    }
                }
            }
        }

    }
}
