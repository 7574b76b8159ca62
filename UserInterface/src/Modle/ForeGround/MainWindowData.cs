using UserInterface.Modle.ForeGround.MainWindowItems;

namespace UserInterface.Modle.ForeGround
{
    /// <summary>
    /// The main window's APU and IMU status lights.
    /// </summary>
    public class MainWindowData
    {
        private LedItems apu = new LedItems();
        private LedItems imu = new LedItems();
        public LedItems Apu
        {
            get { return apu; }
        }
        public LedItems Imu
        {
            get { return imu; }
        }
    }
}
