using PhysicalInterface.Interface;

namespace PhysicalInterface.Common
{
    /// <summary>
    /// The IConnection.State values as int, to compare with getConnectionStatus().
    /// </summary>
    public static class ConnectionStatus
    {
        public const int CONNECTING = (int)IConnection.State.CONNECTING;
        public const int CONNECTED = (int)IConnection.State.CONNECTED;
        public const int DISCONNECTED = (int)IConnection.State.DISCONNECTED;
    }
}
