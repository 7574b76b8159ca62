namespace PhysicalInterface.Types
{
    /// <summary>
    /// Message type of a GCSToAPU1 sent by the ground station.
    /// </summary>
    public enum GCSToAPU1MessageType
    {
        GCSToAPU1_None = 0
    }
}
