namespace AssistantManager.YModemControl
{
    using System;

    /// <summary>
    /// Reports how much of the file has been sent, in percent.
    /// </summary>
    public class ProgressUpdateEventArgs : EventArgs
    {
        public int Percent;
    }
}
