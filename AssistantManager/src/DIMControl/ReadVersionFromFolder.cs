/*
 * Lists the firmware versions for a device by scanning file names in the Firmwares folder on a
 * worker thread, then reports them in ascending order through ReadVersionFinish. The constructor
 * stores the inputs, and Start launches ReadProcess, which uses VersionToInt as the sort key. The
 * APU id and version are stored but never read here.
 */
namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Threading;

    public class ReadVersionFromFolder
    {
        private string APUDeviceIdInstance;
        private string APUSelectVersionInstance;
        private string DeviceIdInstance;
        private UAVUpToolNode DeviceNodeInstance;
        private string FirmwareFolder = (AppDomain.CurrentDomain.BaseDirectory + @"Firmwares");
        public event EventHandler<ReadVersionFinishEventArgs> ReadVersionFinish;

        public ReadVersionFromFolder(UAVUpToolNode DeviceNode, string DeviceId, string APUDeviceId, string APUSelectVersion)
        {
            this.DeviceNodeInstance = DeviceNode;
            this.DeviceIdInstance = DeviceId;
            this.APUDeviceIdInstance = APUDeviceId;
            this.APUSelectVersionInstance = APUSelectVersion;
        }

        private void ReadProcess()
        {
            IEnumerable<string> source;
            List<string> versionList = new List<string>();
            bool isVersionReady = false;
            // Captures three dot-separated numbers only when they come directly before ".bin" at
            // the very end of the name. For example, "X_1.2.3.bin" yields "1.2.3".
            string pattern = @"\d+\.\d+\.\d+(?=\.bin\z)";
            DirectoryInfo info = new DirectoryInfo(this.FirmwareFolder);
            try
            {
                // The file mask only requires the name to start with the device id, so files for
                // other ids that share that prefix are matched too. The query is lazy, so file and
                // parse errors surface in the foreach inside the same try.
                source = from f in info.GetFiles(this.DeviceIdInstance + "*")
                    let m = Regex.Match(f.Name, pattern)
                    where !string.IsNullOrWhiteSpace(m.Value)
                    orderby this.VersionToInt(m.Value)
                    select m.Value;
                foreach (string version in source)
                {
                    versionList.Add(version);
                }
                // An existing folder with no matching files still counts as ready, with an empty
                // list.
                isVersionReady = true;
            }
            catch (DirectoryNotFoundException)
            {
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (SecurityException)
            {
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            // After any of the caught errors, the event still fires with IsVersionReady false and
            // an empty list.
            if (this.ReadVersionFinish != null)
            {
                ReadVersionFinishEventArgs args = new ReadVersionFinishEventArgs {
                    DeviceNode = this.DeviceNodeInstance,
                    IsVersionReady = isVersionReady,
                    VersionList = versionList.ToArray()
                };
                this.ReadVersionFinish(this, args);
            }
        }

        public void Start()
        {
            new Thread(new ThreadStart(this.ReadProcess)).Start();
        }

        /// <summary>
        /// Builds a sort key as major*1,000,000 + minor*1,000 + patch. For example, "2.10.3" gives
        /// 2,010,003, which sorts above "2.9.40" at 2,009,040.
        /// </summary>
        private int VersionToInt(string version)
        {
            string[] parts = version.Split(new char[] { '.' });
            return (((int.Parse(parts[0]) * 0xf4240) + (int.Parse(parts[1]) * 0x3e8)) + int.Parse(parts[2]));
        }
    }
}
