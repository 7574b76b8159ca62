/*
 * Event data carrying one read-only boolean, fixed when the arguments are constructed and exposed
 * through State.
 */
using System;

namespace UserInterface.Modle.BackGround
{
    public class StateEventArgs : EventArgs
    {
        private bool state;
        public bool State
        {
            get { return state; }
        }
        public StateEventArgs(bool s)
        {
            state = s;
        }
    }
}
