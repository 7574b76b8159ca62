/*
 * A single shared store for the tool page's sensor display. It receives IMU updates through an
 * event handler, converts the raw integer readings into scaled strings, and writes them into
 * acceleration, gyro, barometer and state item objects. It also sets LED colours from the enable
 * flags. Callers obtain the one instance through CreateInstance.
 */
using DroneDataLibary;
using DroneDataLibary.QuarofenDroneManage;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
using System;
using UserInterface.Client;
using UserInterface.Modle.ForeGround.ToolPageItem;

namespace UserInterface.Modle.ForeGround
{
    public class ToolPageData
    {
        /// <summary>
        /// 单例指针
        /// </summary>
        static volatile ToolPageData _instance = null;
        /// <summary>
        /// 设置锁
        /// </summary>
        static readonly object lockHelper = new object();

        /// <summary>
        /// Set only by the first CreateInstance call; the action passed on any later call is
        /// ignored.
        /// </summary>
        IExcuteAction action;
        ///<summary>
        ///从机GUID
        ///</summary>
        private UInt64 imuGUID = 0x00;

        private ToolPageData() { }


        /// <summary>
        /// 创建实例
        /// </summary>
        /// <returns></returns>
        public static ToolPageData CreateInstance(IExcuteAction action)
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both saw null from creating two instances.
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new ToolPageData();
                        _instance.action = action;
                    }
                }
            }
            return _instance;
        }

        private bool accSwitch;
        /// <summary>
        /// A plain stored flag with no change notification.
        /// </summary>
        public bool AccSwitch
        {
            get { return accSwitch; }
            set
            {
                accSwitch = value;
            }
        }

        private bool grySwitch;
        public bool GrySwitch
        {
            get { return grySwitch; }
            set
            {
                grySwitch = value;
            }
        }

        /// <summary>
        /// The item objects are created once and updated in place, so anything holding a reference
        /// to them sees each new reading.
        /// </summary>
        public AccItem acc = new AccItem();
        public BaroItem baro = new BaroItem();
        public Modle.ForeGround.ToolPageItem.GryItem gry = new GryItem();
        public StateItem accState = new StateItem();
        public StateItem gryState = new StateItem();
        public ConfigItem rwConfigItem = new ConfigItem();

        public void onQuarofenAssistantImuChange(object sender, QuarofenAssistantImu e)
        {
            imuGUID = e.Guid;
            // The raw value is cast to float before dividing, so the fraction is kept; for
            // example, 9810 / 1000 gives "9.81". Convert.ToString follows the current culture's
            // decimal separator.
            acc.AccX = Convert.ToString((float)e.Acc.AccX / 1000);
            acc.AccY = Convert.ToString((float)e.Acc.AccY / 1000);
            acc.AccZ = Convert.ToString((float)e.Acc.AccZ / 1000);
            acc.AccMode = Convert.ToString((float)e.Acc.AccMode / 1000);
            // Gyro readings use a scale of 100; for example, 1234 gives "12.34".
            gry.GyrX = Convert.ToString((float)e.Gyr.GyrX / 100);
            gry.GyrY = Convert.ToString((float)e.Gyr.GyrY / 100);
            gry.GyrZ = Convert.ToString((float)e.Gyr.GyrZ / 100);
            gry.GyrMode = Convert.ToString((float)e.Gyr.GyrMode / 100);

            gry.GyrXTemp = Convert.ToString((float)e.Gyr.GyrXTemp / 100);
            gry.GyrYTemp = Convert.ToString((float)e.Gyr.GyrYTemp / 100);
            gry.GyrZTemp = Convert.ToString((float)e.Gyr.GyrZTemp / 100);

            // Only the exact value 0x01 shows the calibrating text; every other value is shown as
            // finished.
            if (e.Acc.AccState == 0x01)
            {
                accState.State = "正在校准...";
            }
            else
            {
                accState.State = "完成";
            }

            if (e.Gyr.GyrState == 0x01)
            {
                gryState.State = "正在校准...";
            }
            else
            {
                gryState.State = "完成";
            }

            // Height uses a scale of 1000; for example, 15250 gives "15.25".
            baro.Height = Convert.ToString((float)e.Baro.Height_new / 1000);
            // A flag of zero lights the green LED, and any nonzero value lights the red one.
            if (e.Gyr.Gyrable == 0)
            {
                gry.GyrableAbleLED.Led = gry.GyrableAbleLED.greenLed;
            }
            else
            {
                gry.GyrableAbleLED.Led = gry.GyrableAbleLED.redLed;
            }

            if (e.Acc.Accable == 0)
            {
                acc.AccAbleLED.Led = acc.AccAbleLED.greenLed;
            }
            else
            {
                acc.AccAbleLED.Led = acc.AccAbleLED.redLed;
            }

        }
    }
}
