/*
 * Lists the YModem transfer states, covering connecting, sending the name and data, finishing,
 * cancelling and the timeout and error cases.
 */
namespace AssistantManager.YModemControl
{
    /// <summary>
    /// The values are explicit and not in declaration order, so the numbers, not the positions, are
    /// what identify each state.
    /// </summary>
    public enum TransferStatus
    {
        Connected = 5,
        Connecting = 4,
        ConnectTimeout = 6,
        DataNone = 14,
        DataTooMuch = 15,
        NameNone = 11,
        NameTooMuch = 12,
        NameUnavailable = 13,
        SendCannel = 3,
        SendError = 10,
        SendFinish = 2,
        SendingData = 8,
        SendingName = 7,
        SendStart = 1,
        SendTimeout = 9
    }
}
