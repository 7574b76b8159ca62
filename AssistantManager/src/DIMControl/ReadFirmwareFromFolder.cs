/*
 * Reads one firmware image from the Firmwares folder under the application base directory on a
 * worker thread and reports it through ReadFirmwareFinish. The file name is built as
 * DeviceId_SelectVersion.bin. For example, id "X" with version "1.2.3" gives X_1.2.3.bin. The
 * event fires once on success and once with default arguments on failure.
 */
namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;
    using System.IO;
    using System.Threading;

    public class ReadFirmwareFromFolder
    {
        private string DeviceIdInstance;
        private UAVUpToolNode DeviceNodeInstance;
        /// <summary>
        /// This is plain string concatenation, so the result depends on BaseDirectory ending with a
        /// directory separator.
        /// </summary>
        private string FirmwareFolder = (AppDomain.CurrentDomain.BaseDirectory + @"Firmwares");
        public event EventHandler<ReadFirmwareFinishEventArgs> ReadFirmwareFinish;
        private string SelectVersionInstance;

        public ReadFirmwareFromFolder(UAVUpToolNode DeviceNode, string DeviceId, string SelectVersion)
        {
            this.DeviceNodeInstance = DeviceNode;
            this.DeviceIdInstance = DeviceId;
            this.SelectVersionInstance = SelectVersion;
        }

        private void ReadProcess()
        {
            byte[] buffer;
            bool isFirmwareReady = false;
            string name = this.DeviceIdInstance + "_" + this.SelectVersionInstance + ".bin";
            // Path.Combine adds a separator between the folder and the file name when one is
            // needed.
            string path = System.IO.Path.Combine(this.FirmwareFolder, name);
            try
            {
                // The whole file is loaded into memory in one read. A missing file, a bad path or
                // denied access throws and goes to the catch.
                buffer = System.IO.File.ReadAllBytes(path);
                // The flag is set before any handler runs. If a subscriber throws, the catch sees
                // it as true and does not raise the event a second time.
                isFirmwareReady = true;
                if (this.ReadFirmwareFinish != null)
                {
                    ReadFirmwareFinishEventArgs args = new ReadFirmwareFinishEventArgs {
                        DeviceNode = this.DeviceNodeInstance,
                        IsFirmwareReady = isFirmwareReady,
                        FirmwareName = name,
                        FirmwareData = buffer,
                        FirmwareMD5 = null,
                        FirmwareNote = null
                    };
                    this.ReadFirmwareFinish(this, args);
                }
            }
            catch (Exception)
            {
                // A failed read is reported too, with IsFirmwareReady false and no data.
                if (!isFirmwareReady && this.ReadFirmwareFinish != null)
                {
                    this.ReadFirmwareFinish(this, new ReadFirmwareFinishEventArgs { DeviceNode = this.DeviceNodeInstance });
                }
            }
        }

        /// <summary>
        /// Each call starts a new foreground thread that runs ReadProcess once.
        /// </summary>
        public void Start()
        {
            new Thread(new ThreadStart(this.ReadProcess)).Start();
        }
    }
}
