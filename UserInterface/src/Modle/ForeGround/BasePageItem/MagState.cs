namespace UserInterface
{
    /// <summary>
    /// Compass calibration states reported in Imu.Magnetic.MagneticState; 0x01 to 0x05 are the
    /// steps BasePageData shows while calibrating.
    /// </summary>
    public static class MagState
    {
        public const byte MAG_CMD_IDLE = 0x00;
        public const byte MAG_CMD_DONE = 0x06;
        public const byte MAG_CMD_FAIL = 0x07;
    }
}
