namespace PhysicalInterface.Types
{
    /// <summary>
    /// Message type of a GCSToAPU2 sent by the ground station.
    /// </summary>
    public enum GCSToAPU2MessageType
    {
        GCSToAPU2_None = 0
    }
}
