namespace PhysicalInterface.Types
{
    /// <summary>
    /// Message type of a GCSToIMU sent by the ground station.
    /// </summary>
    public enum GCSToIMUMessageType
    {
        GCSToIMU_None = 0
    }
}
