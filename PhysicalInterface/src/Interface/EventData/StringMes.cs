using System;

namespace PhysicalInterface.Interface.EventData
{
    public class StringMes : EventArgs
    {
        public string stringMes { get; set; }

        public StringMes(string msg)
        {
            // The string is stored as given, so a null message stays null.
            stringMes = msg;
        }
    }
}
