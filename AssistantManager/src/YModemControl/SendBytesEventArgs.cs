/*
 * Carries a block of bytes to be sent.
 */
namespace AssistantManager.YModemControl
{
    using System;

    public class SendBytesEventArgs : EventArgs
    {
        public byte[] Data;
    }
}
