/*
 * Gives the one-byte node id for each device, used to tag lookups, device records and packet
 * sources and destinations.
 */
namespace AssistantManager.UAVDevice
{
    /// <summary>
    /// The byte base type keeps every value in 0–255. The values are not consecutive.
    /// </summary>
    public enum UAVUpToolNode : byte
    {
        NODE_ID_DATALINK = 0xa4,
        NODE_ID_DGNS_A = 0xa6,
        NODE_ID_DGPS = 0xa1,
        NODE_ID_DGPS_G = 0xa2,
        NODE_ID_DGPS_H = 0xa3,
        NODE_ID_FCS = 1,
        NODE_ID_FM_03_A = 0xa8,
        NODE_ID_GCS = 5,
        NODE_ID_GPS = 4,
        NODE_ID_IMU = 130,
        NODE_ID_IMU_B = 0xa7,
        NODE_ID_LED = 0x93,
        NODE_ID_MAGAL = 160,
        NODE_ID_OBAV = 15
    }
}
