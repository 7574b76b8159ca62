/*
 * Lists the 16-bit function codes for device-info polling and YModem transfer packets.
 */
namespace AssistantManager.UpgradeControl
{
    /// <summary>
    /// The ushort base type keeps each code in two bytes. The five 5PCS codes run consecutively
    /// from 0x5563 to 0x5567.
    /// </summary>
    public enum UAVLoadFunction : ushort
    {
        RESP_POOL_DEVICE_INFO = 0x5556,
        SEND_POOL_DEVICE_INFO = 0x5555,
        SEND_RESP_YMODEM_1PCS = 0x5562,
        SEND_YMODEM_5PCS_0 = 0x5563,
        SEND_YMODEM_5PCS_1 = 0x5564,
        SEND_YMODEM_5PCS_2 = 0x5565,
        SEND_YMODEM_5PCS_3 = 0x5566,
        SEND_YMODEM_5PCS_4 = 0x5567
    }
}
