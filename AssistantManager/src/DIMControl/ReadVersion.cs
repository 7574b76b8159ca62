/*
 * Queries the VersionList table for the module versions that fit one device and its APU id and
 * version, then reports them newest first through ReadVersionFinish on a worker thread. The
 * constructor stores the inputs, Start launches ReadProcess, and VersionSort orders the results.
 * The event fires once per run, with IsVersionReady false on an empty result or any failure.
 */
namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Threading;

    public class ReadVersion
    {
        private string APUDeviceIdInstance;
        private string APUSelectVersionInstance;
        private string DeviceIdInstance;
        private UAVUpToolNode DeviceNodeInstance;
        public event EventHandler<ReadVersionFinishEventArgs> ReadVersionFinish;
        
        /// <summary>
        /// APUDeviceId and APUSelectVersion may be overwritten by ReadProcess, depending on the
        /// node.
        /// </summary>
        public ReadVersion(UAVUpToolNode DeviceNode, string DeviceId, string APUDeviceId, string APUSelectVersion)
        {
            this.DeviceNodeInstance = DeviceNode;
            this.DeviceIdInstance = DeviceId;
            this.APUDeviceIdInstance = APUDeviceId;
            this.APUSelectVersionInstance = APUSelectVersion;
        }

        private void ReadProcess()
        {
            SqlConnection connection = new SqlConnection();
            SqlCommand command = new SqlCommand();
            SqlDataReader reader;
            List<string> versionList;
            string[] versions = new string[0];
            bool isVersionReady = true;
            try
            {
                // For FCS and both DGPS_H and DGPS_G, the APU columns are matched against the
                // literal string "null". This overwrites the fields, so a later Start on the same
                // object also uses "null".
                if (((this.DeviceNodeInstance == UAVUpToolNode.NODE_ID_FCS) || (this.DeviceNodeInstance == UAVUpToolNode.NODE_ID_DGPS_H)) || (this.DeviceNodeInstance == UAVUpToolNode.NODE_ID_DGPS_G))
                {
                    this.APUDeviceIdInstance = "null";
                    this.APUSelectVersionInstance = "null";
                }
                // LED uses the same "null" match only when no APU id was given. With a non-empty
                // id, it is queried like any other node.
                if ((this.DeviceNodeInstance == UAVUpToolNode.NODE_ID_LED) && (this.APUDeviceIdInstance == ""))
                {
                    this.APUDeviceIdInstance = "null";
                    this.APUSelectVersionInstance = "null";
                }
                connection.ConnectionString = "Data Source = " + DIMServerInfo.ServerAddress + ";User Id = " + DIMServerInfo.ServerUserId + ";Password = " + DIMServerInfo.ServerPassword + ";Initial Catalog = UpgradeInfo;Integrated Security = False;Connection Timeout = 30;Packet Size = 8000";
                connection.Open();
                command = connection.CreateCommand();
                command.Parameters.Clear();
                command.Parameters.Add(new SqlParameter("APUDeviceId", this.APUDeviceIdInstance));
                command.Parameters.Add(new SqlParameter("APUSelectVersion", this.APUSelectVersionInstance));
                command.Parameters.Add(new SqlParameter("ModuleId", this.DeviceIdInstance));
                // All three filters are bound as parameters. A row must match ModuleId, APUId and
                // APUVersion together.
                command.CommandText = "Select * From [VersionList] Where [ModuleId] = @ModuleId And [APUId] = @APUDeviceId And [APUVersion] = @APUSelectVersion";
                reader = command.ExecuteReader();
                versionList = new List<string>();
                while (reader.Read())
                {
                    // The version string is taken from column 4 of each row, and null cells are
                    // skipped.
                    if ((reader.FieldCount >= 4) && !reader.IsDBNull(4))
                    {
                        versionList.Add((string) reader[4]);
                    }
                }
                // Unlike the binding query, an empty result here is reported as not ready.
                if (versionList.Count != 0)
                {
                    // VersionSort throws on a malformed version string. That exception is caught
                    // below, so the whole result becomes not ready and empty.
                    versions = VersionSort(versionList.ToArray());
                }
                else
                {
                    versions = new string[0];
                    isVersionReady = false;
                }
            }
            catch (Exception)
            {
                // The versions array keeps its initial empty value unless sorting completed, so a
                // failure always reports an empty list.
                isVersionReady = false;
            }
            // The two disposals are wrapped separately so that cleanup cannot stop the event from
            // being raised.
            try
            {
                command.Dispose();
            }
            catch (Exception)
            {
            }
            try
            {
                connection.Dispose();
            }
            catch (Exception)
            {
            }
            if (this.ReadVersionFinish != null)
            {
                ReadVersionFinishEventArgs args = new ReadVersionFinishEventArgs {
                    DeviceNode = this.DeviceNodeInstance,
                    IsVersionReady = isVersionReady,
                    VersionList = versions
                };
                this.ReadVersionFinish(this, args);
            }
        }

        public void Start()
        {
            new Thread(new ThreadStart(this.ReadProcess)).Start();
        }

        /// <summary>
        /// Sorts "major.minor.patch" strings in descending order by packing each one into an int
        /// with a byte per part. For example, "1.2.3" packs to (1*256+2)*256+3 = 66051. The strings
        /// are rebuilt from the packed ints, so each part must lie in 0–255 to come back unchanged,
        /// and parts after the third are dropped.
        /// </summary>
        private static string[] VersionSort(string[] Value)
        {
            int[] packed = new int[Value.Length];
            string[] sorted = new string[Value.Length];
            for (int i = 0; i < Value.Length; i++)
            {
                // Turning the dots into line breaks lets ReadLine return one part per call. With
                // fewer than three parts, ReadLine returns null and int.Parse throws.
                StringReader reader = new StringReader(Value[i].Replace(".", "\r\n"));
                packed[i] = int.Parse(reader.ReadLine());
                packed[i] *= 0x100;
                packed[i] += int.Parse(reader.ReadLine());
                packed[i] *= 0x100;
                packed[i] += int.Parse(reader.ReadLine());
                reader.Dispose();
            }
            // A selection sort that moves the largest remaining value to position j, so index 0
            // ends up holding the newest version.
            for (int j = 0; j < packed.Length; j++)
            {
                int index = j;
                for (int k = j; k < packed.Length; k++)
                {
                    if (packed[index] < packed[k])
                    {
                        index = k;
                    }
                }
                int swap = packed[j];
                packed[j] = packed[index];
                packed[index] = swap;
            }
            // The packed value is unpacked byte by byte. For example, 66051 becomes "1.2.3" again.
            // Leading zeros such as "01" do not survive the round trip.
            for (int m = 0; m < Value.Length; m++)
            {
                sorted[m] = (((((packed[m] >> 0x10) & 0xff).ToString() + ".") + ((packed[m] >> 8) & 0xff).ToString()) + ".") + (packed[m] & 0xff).ToString();
            }
            return sorted;
        }
    }
}
