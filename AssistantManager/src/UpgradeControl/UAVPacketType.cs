/*
 * Marks a packet as carrying a command (1) or data (0).
 */
namespace AssistantManager.UpgradeControl
{
    public enum UAVPacketType : byte
    {
        Command = 1,
        Data = 0
    }
}
