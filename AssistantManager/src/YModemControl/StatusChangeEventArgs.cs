namespace AssistantManager.YModemControl
{
    using System;

    /// <summary>
    /// Reports a new state of the YModem transfer.
    /// </summary>
    public class StatusChangeEventArgs : EventArgs
    {
        public TransferStatus CurrentStatus;
    }
}
