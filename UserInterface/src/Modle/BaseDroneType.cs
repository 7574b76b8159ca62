/*
 * Holds one byte drone subtype for a ForeGroundData and exposes it through two properties that
 * share one store but have separate change events. SubType notifies its listeners and, unless mask
 * is set, tells BaseData to update and restart its refresh timer; SubTypeP only notifies its own
 * listeners.
 */
using System;
using DroneDataLibary;
using UserInterface.Modle;



namespace UserInterface.Modle
{
    namespace ForeGround.BasePageItem
    {
        public class BaseDroneType
        {
            private ForeGroundData BaseData;
            /// <summary>
            /// When true, the SubType setter still stores the value and raises its event but skips
            /// the BaseData update and timer restart.
            /// </summary>
            public Boolean mask = false;
            public BaseDroneType(ForeGroundData b)
            {
                BaseData = b;
            }

            /// <summary>
            /// Both properties read and write this one object and pass it as the event argument, so
            /// every handler receives this same instance.
            /// </summary>
            private ByteArgs mySubDroneType = new ByteArgs(0);

            public event EventHandler<ByteArgs> propertyChang;
            public event EventHandler<ByteArgs> PropertyChang
            {
                add { propertyChang += value; }
                remove { propertyChang -= value; }
            }

            private void NotifyPropertyChange()
            {
                if (propertyChang != null)
                    propertyChang(this, mySubDroneType);
            }
            public byte SubType{
                get { return mySubDroneType.Data; }
                // Fires propertyChang even when the value is unchanged; setting 3 over 3 still
                // notifies.
                set {
                    mySubDroneType.Data = value;
                    NotifyPropertyChange();
                    if (!mask)
                    {
                        BaseData.UpdateDataAPU1();
                        BaseData.BaseApu1ReflushTimerRestart();
                        BaseData.BaseApu1ReflushTimerRestart();
                    }
                }
            }

            public event EventHandler<ByteArgs> propertyChangP;
            public event EventHandler<ByteArgs> PropertyChangP
            {
                add { propertyChangP += value; }
                remove { propertyChangP -= value; }
            }

            private void NotifyPropertyChangeP()
            {
                if (propertyChangP != null)
                    propertyChangP(this, mySubDroneType);
            }
            public byte SubTypeP
            {
                get { return mySubDroneType.Data; }
                set
                {
                    // Unlike SubType, an equal value raises nothing here, and BaseData is never
                    // called.
                    if (mySubDroneType.Data != value)
                    {
                        mySubDroneType.Data = value;
                        NotifyPropertyChangeP();
                    }
                }
            }
        }
    }

    
}
