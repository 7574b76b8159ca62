/*
 * Event arguments that carry one byte, set by the constructor and read or replaced through Data.
 */
using System;

namespace UserInterface.Modle.ForeGround.BasePageItem
{
    public class ByteArgs:EventArgs
    {
        private Byte data;

        public Byte Data
        {
            get { return data; }
            set { data = value; }
        }

        public ByteArgs(Byte data)
        {
            this.data = data;
        }

    }
}
