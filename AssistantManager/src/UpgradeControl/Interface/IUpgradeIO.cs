/*
 * Sends one outgoing upgrade packet through whatever link implements it.
 */
namespace AssistantManager.UpgradeControl.Interface
{
    using AssistantManager.UpgradeControl.InterfaceDate;

    /// <summary>
    /// Implementations take the packet from the event arguments, so the caller needs no link
    /// details.
    /// </summary>
    public interface IUpgradeIO
    {
        void SendPacket(object sender, UAVSendPacketEventArgs e);
    }
}
