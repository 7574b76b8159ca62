/*
 * Each job the proxy offers is exercised end to end: a Quarofen proxy registered with a
 * DroneServer connects over loopback TCP to a QuarofenController listening on the port its
 * Start(0) call returns. The test class is itself the proxy's observer. notifyAttributeUpdate
 * appends every event to Events under a lock, Mark records the current count, and Await scans only
 * events from that mark onward, waiting on the same lock until a deadline. Tests send actions
 * through Do, read attributes through Read, and use Within to poll state that changes
 * asynchronously. The constructor leaves every test connected, and Dispose disconnects,
 * unregisters and stops the device in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AssistantManager.UAVDevice;
using AssistantManager.UpgradeControl;
using DroneDataLibary;
using DroneDataLibary.DroneManage;
using DroneDataLibary.General;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using PhysicalInterface.Message.QuarofenMessage.IMUState;
using PhysicalInterface.Parameter;
using Stubs;
using Xunit;

namespace DroneDataLibaryTests
{
    /// <summary>
    /// Each job of the program, driven as ViewClient drives it, against the flight-controller
    /// stand-in on a free loopback port.
    /// </summary>
    public class QuarofenJobsTests : IDroneObserver, IDisposable
    {
        private readonly QuarofenController Device = new QuarofenController();
        private readonly DroneServer Server = new DroneServer();
        private readonly IDroneProxy Proxy;
        private readonly uint ProxyId;
        private readonly ConnectionParameter Link;
        /// <summary>
        /// Events are only ever appended, so an index taken by Mark stays valid. The list is both
        /// the data and the monitor that Await waits on and notifyAttributeUpdate pulses.
        /// </summary>
        private readonly List<ProxyEvent> Events = new List<ProxyEvent>();

        public QuarofenJobsTests()
        {
            // The ProxyId handed out here is what Dispose passes to unregisterProxy and what the
            // first test passes to connectDroneManager.
            Proxy = Server.registerProxy(out ProxyId, ProxyType.Type.API_QUAROFEN);
            // The observer is subscribed before connecting, so the EVENT_CONNECT awaited below
            // cannot be raised unseen.
            Proxy.addAttrNotify(this);
            // Port 0 lets the device pick any free loopback port; the int that Start returns
            // becomes the port in Link.
            Link = Tcp(Device.Start(0));
            Do(ProxyActionType.Type.ACTION_CONNECT, Link);
            // Mark 0 is used because nothing earlier matters. If no connect arrives within 3 s,
            // the constructor fails and so does the test.
            Await(0, ProxyEventType.Type.EVENT_CONNECT, 3000);
        }

        public void Dispose()
        {
            // The disconnect goes through the proxy while it is still registered; only then is the
            // proxy removed from the server and the device disposed.
            Proxy.executeAction(new ProxyAction(ProxyActionType.Type.ACTION_DISCONNECT));
            Server.unregisterProxy(ProxyId);
            Device.Dispose();
        }

        /// <summary>
        /// Adding and pulsing under the same lock means an Await blocked in Monitor.Wait wakes and
        /// rescans with the new entry already present.
        /// </summary>
        public void notifyAttributeUpdate(object client, ProxyEvent attr)
        {
            lock (Events)
            {
                Events.Add(attr);
                Monitor.PulseAll(Events);
            }
        }

        private static ConnectionParameter Tcp(int port)
        {
            return new ConnectionParameter(ConnectionTypes.Type.TCP, new Dictionary<string, string>
            {
                { ConnectionTypes.EXTRA_TCP_SERVER_IP, "127.0.0.1" },
                { ConnectionTypes.EXTRA_TCP_SERVER_PORT, port.ToString() }
            });
        }

        /// <summary>
        /// The params array becomes the action's data list in order. For example,
        /// Do(ACTION_CONFIG_READ, path) sends the list [path].
        /// </summary>
        private void Do(ProxyActionType.Type type, params object[] data)
        {
            Proxy.executeAction(new ProxyAction(type, data.ToList()));
        }

        /// <summary>
        /// Events at or after the returned index count as raised after this call.
        /// </summary>
        private int Mark()
        {
            lock (Events)
            {
                return Events.Count;
            }
        }

        /// <summary>
        /// The first event of this type (and matching data) raised since mark.
        /// </summary>
        private ProxyEvent Await(int mark, ProxyEventType.Type type, int ms, Func<List<object>, bool> when = null)
        {
            // The deadline is fixed once. Each pass of the outer loop resumes at i, so events
            // already rejected are not scanned again.
            DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
            lock (Events)
            {
                // Monitor.Wait releases the lock while waiting, which lets notifyAttributeUpdate
                // add events. Math.Max(1, …) keeps a passed or zero deadline from becoming -1
                // (wait forever) or another negative value, which Monitor.Wait rejects.
                for (int i = mark; ; Monitor.Wait(Events, Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds)))
                {
                    for (; i < Events.Count; i++)
                    {
                        // A null predicate accepts any event of the type. Otherwise the predicate
                        // sees the event's data list, for example d[0] for an update status.
                        if (Events[i].getType() == type && (when == null || when(Events[i].getData())))
                        {
                            return Events[i];
                        }
                    }
                    // The check comes after a full scan, so an event that arrived just at the
                    // deadline is still returned. Past the deadline, the assert throws and ends
                    // the loop.
                    Assert.True(DateTime.UtcNow < end, "no " + type + " within " + ms + " ms");
                }
            }
        }

        private T Read<T>(ProxyDataType.Type type)
        {
            // T must match the type stored for that data type, or the cast throws
            // InvalidCastException.
            return (T)GeneralSerial.Reserialize(Proxy.getAttribute(new ProxyDataType(type)));
        }

        private static bool Within(int ms, Func<bool> condition)
        {
            // The condition is checked before any sleep, so one that already holds returns true at
            // once. After that it is checked every 50 ms, and false is returned only when a failed
            // check comes after the deadline: 3000 ms allows about 60 checks.
            for (DateTime end = DateTime.UtcNow.AddMilliseconds(ms); !condition(); Thread.Sleep(50))
            {
                if (DateTime.UtcNow > end) return false;
            }
            return true;
        }

        private void HeartbeatOn()
        {
            // One mark taken before both actions lets the two ready events be found in either
            // order.
            int mark = Mark();
            Do(ProxyActionType.Type.ACTION_APU_HEARTBEAT, true);
            Do(ProxyActionType.Type.ACTION_IMU_HEARTBEAT, true);
            Await(mark, ProxyEventType.Type.EVENT_ASSISTANT_APU_READY, 3000);
            Await(mark, ProxyEventType.Type.EVENT_ASSISTANT_IMU_READY, 3000);
        }

        [Fact]
        public void DisconnectAndConnectionFailureAreReported()
        {
            // Two apps on one link: when one leaves, the other is told nothing and the device is
            // still polled for it.
            HeartbeatOn();
            // A second proxy on the same Link shares the device connection with this one.
            uint otherId;
            IDroneProxy other = Server.registerProxy(out otherId, ProxyType.Type.API_QUAROFEN);
            other.executeAction(new ProxyAction(ProxyActionType.Type.ACTION_CONNECT, new List<object> { Link }));
            // This app connects once more under its own ID.
            Server.connectDroneManager(Link, ProxyId, (DroneProxy)Proxy, ProxyType.Type.API_QUAROFEN, new DroneTypeFactory(ProxyType.Type.API_QUAROFEN));
            // The mark comes after both apps are connected, so only what follows the other app's
            // leaving is checked.
            int mark = Mark();
            other.executeAction(new ProxyAction(ProxyActionType.Type.ACTION_DISCONNECT));
            // The pause gives the other proxy's disconnect time to take effect before this proxy's
            // events are inspected.
            Thread.Sleep(500);
            // A fresh APU1 event after a new mark shows the device is still polled for this proxy.
            Await(Mark(), ProxyEventType.Type.EVENT_ASSISTANT_APU1, 2000);
            lock (Events)
            {
                Assert.DoesNotContain(Events.Skip(mark), e => e.getType() == ProxyEventType.Type.EVENT_DISCONNECT);
            }
            // The other app reconnects so the link stays served after this app disconnects below.
            other.executeAction(new ProxyAction(ProxyActionType.Type.ACTION_CONNECT, new List<object> { Link }));

            mark = Mark();
            Do(ProxyActionType.Type.ACTION_DISCONNECT);
            Await(mark, ProxyEventType.Type.EVENT_DISCONNECT, 3000);
            // Once this app has left, nothing reaches it while the other is still served.
            Thread.Sleep(500);
            mark = Mark();
            // The device's APU1 TS value changing within 2 s shows the shared link is still
            // running for the other proxy.
            uint ts = Device.Apu1.TS;
            Assert.True(Within(2000, () => Device.Apu1.TS != ts));
            Thread.Sleep(300);
            // An unchanged event count after the pause shows this disconnected proxy received
            // nothing.
            Assert.Equal(mark, Mark());
            Server.unregisterProxy(otherId);

            // Binding port 0 and stopping at once yields a loopback port with no listener, so the
            // connect attempt fails; that failure is expected as EVENT_DISCONNECT.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            mark = Mark();
            Do(ProxyActionType.Type.ACTION_CONNECT, Tcp(port));
            Await(mark, ProxyEventType.Type.EVENT_DISCONNECT, 3000);

            mark = Mark();
            // A serial port name that cannot be opened is expected to raise EVENT_CONERROR
            // instead.
            Do(ProxyActionType.Type.ACTION_CONNECT, new ConnectionParameter(ConnectionTypes.Type.COMSERIAL,
                new Dictionary<string, string> { { ConnectionTypes.EXTRA_COM_NAME, "/dev/no-such-port" } }));
            Await(mark, ProxyEventType.Type.EVENT_CONERROR, 3000);
        }

        [Fact]
        public void HeartbeatReadyThenTimeoutWhenDeviceFallsSilent()
        {
            HeartbeatOn();
            // With the device muted, the heartbeat that was ready must time out on both channels
            // within 4 s.
            Device.Mute = true;
            int mark = Mark();
            Await(mark, ProxyEventType.Type.EVENT_ASSISTANT_APU_TIMEOUT, 4000);
            Await(mark, ProxyEventType.Type.EVENT_ASSISTANT_IMU_TIMEOUT, 4000);
        }

        [Fact]
        public void LiveDataHoldsTheDeviceValues()
        {
            HeartbeatOn();
            QuarofenAssistantImu imu = Read<QuarofenAssistantImu>(ProxyDataType.Type.DATA_ASSISTANT_IMU);
            QuarofenAssistantApu1 apu1 = Read<QuarofenAssistantApu1>(ProxyDataType.Type.DATA_ASSISTANT_APU1);
            QuarofenAssistantApu2 apu2 = Read<QuarofenAssistantApu2>(ProxyDataType.Type.DATA_ASSISTANT_APU2);

            // Each assertion pairs a field the device sends with where the proxy's decoded object
            // exposes it, for example the device's acc_z as imu.Acc.AccZ.
            Assert.Equal(Device.Imu.acc_z, imu.Acc.AccZ);
            Assert.Equal(Device.Imu.gyr_x_Temp, imu.Gyr.GyrXTemp);
            Assert.Equal(Device.Imu.baro_new, imu.Baro.Height_new);
            Assert.Equal(Device.Imu.yGPS, imu.Pos.GpsPosition.YPoint);
            Assert.Equal(Device.Apu1.GUID, apu1.Guid);
            Assert.Equal(Device.Apu1.m_base_gain_pitch, apu1.Gain.foundationGainData.Base.Pitch);
            Assert.Equal(Device.Channel.CH2_Cur, apu1.Rc.CH2.Current);
            Assert.Equal(Device.Apu2.m_splash_speed, apu2.Splash.SplashSpeed);
            Assert.Equal(Device.Apu2.Volate, apu2.Volate.Volate);
            Assert.Equal(Device.Apu2.Limit_length, apu2.Limit.LimitLength);
        }

        [Fact]
        public void ParameterWritesChangeTheDevice()
        {
            HeartbeatOn();
            // The battery value is captured before any write, to show later that the writes left
            // it untouched.
            short battery = Device.Apu2.Volate;
            // Built as ForeGroundData builds them: a new message holding the page values.
            GCSToAPU1 apu1 = new GCSToAPU1 { m_base_gain_pitch = 321, m_roll_max = 200 };
            GCSToAPU2 apu2 = new GCSToAPU2 { m_splash_speed = 7.5f, Limit_height = 90 };
            GCSToIMU imu = new GCSToIMU { xGPS = -150, GNSUsingFlag = 1 };
            Do(ProxyActionType.Type.ACTION_APU_UP1, apu1);
            Do(ProxyActionType.Type.ACTION_APU_UP2, apu2);
            Do(ProxyActionType.Type.ACTION_IMU_UP, imu);

            // The writes take effect asynchronously, so each value is polled for up to 3 s instead
            // of read once.
            Assert.True(Within(3000, () => Read<QuarofenAssistantApu1>(ProxyDataType.Type.DATA_ASSISTANT_APU1).Gain.foundationGainData.Base.Pitch == 321));
            Assert.True(Within(3000, () => Read<QuarofenAssistantApu2>(ProxyDataType.Type.DATA_ASSISTANT_APU2).Splash.SplashSpeed == 7.5f));
            Assert.True(Within(3000, () => Read<QuarofenAssistantImu>(ProxyDataType.Type.DATA_ASSISTANT_IMU).Pos.GpsPosition.XPoint == -150));
            // Fields without a polled read-back are checked directly on the device.
            Assert.Equal(200, Device.Apu1.m_roll_max);
            Assert.Equal(90, Device.Apu2.Limit_height);
            // What the device measures stays its own.
            Assert.Equal(battery, Read<QuarofenAssistantApu2>(ProxyDataType.Type.DATA_ASSISTANT_APU2).Volate.Volate);
        }

        [Fact]
        public void ExportImportAndFactorySettings()
        {
            HeartbeatOn();
            // A fresh GUID in the name keeps runs from sharing or overwriting each other's file.
            string path = Path.Combine(Path.GetTempPath(), "quarofen-" + Guid.NewGuid() + ".ini");
            try
            {
                // These device values are captured before the export, so reading the file back
                // must restore them.
                short gain = Device.Apu1.m_base_gain_pitch;
                float speed = Device.Apu2.m_splash_speed;
                int mark = Mark();
                Do(ProxyActionType.Type.ACTION_CONFIG_WRITE, path,
                    Read<QuarofenAssistantApu1>(ProxyDataType.Type.DATA_ASSISTANT_APU1),
                    Read<QuarofenAssistantApu2>(ProxyDataType.Type.DATA_ASSISTANT_APU2),
                    Read<QuarofenAssistantImu>(ProxyDataType.Type.DATA_ASSISTANT_IMU));
                Await(mark, ProxyEventType.Type.QUAROFEN_CONFIG_WRITE_OK, 3000);
                Assert.True(File.Exists(path));

                // The device values are changed, so only a successful import can bring back the
                // captured ones.
                Device.Apu1.m_base_gain_pitch = 444;
                Device.Apu2.m_splash_speed = 9f;
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_CONFIG_READ, path);
                Await(mark, ProxyEventType.Type.QUAROFEN_CONFIG_READ_OK, 6000);
                Assert.Equal(gain, Device.Apu1.m_base_gain_pitch);
                Assert.Equal(speed, Device.Apu2.m_splash_speed);

                mark = Mark();
                // The ".missing" path is never created, so the read must fail.
                Do(ProxyActionType.Type.ACTION_CONFIG_READ, path + ".missing");
                Await(mark, ProxyEventType.Type.QUAROFEN_CONFIG_READ_FALUT, 3000);

                // A file that is not an export, such as the program's own XML config.
                File.WriteAllText(path + ".config", "<?xml version=\"1.0\"?>\n<appSettings>\n<add key=\"TcpServerIp\" value=\"127.0.0.1\"/>\n</appSettings>\n");
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_CONFIG_READ, path + ".config");
                Await(mark, ProxyEventType.Type.QUAROFEN_CONFIG_READ_FALUT, 3000);

                // Values stand in file order; index 33 is the pitch base gain, 85 the splash speed.
                string[] def = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefConfig.ini"))
                    .Where(l => l.Contains("=")).Select(l => l.Substring(l.IndexOf('=') + 1)).ToArray();
                // Restoring factory settings is confirmed with the same READ_OK event that an
                // import raises.
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_CONFIG_DEFAULT);
                Await(mark, ProxyEventType.Type.QUAROFEN_CONFIG_READ_OK, 6000);
                Assert.Equal(short.Parse(def[33]), Device.Apu1.m_base_gain_pitch);
                Assert.Equal(float.Parse(def[85]), Device.Apu2.m_splash_speed);

                // The device misses the first 3 s round; a later round confirms.
                Device.Apu1.m_base_gain_pitch = 444;
                // The muted device ignores the first round. A 3.5 s sleep outlasts that round,
                // then unmuting lets a later round succeed within 6 s.
                Device.Mute = true;
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_CONFIG_DEFAULT);
                Thread.Sleep(3500);
                Device.Mute = false;
                Await(mark, ProxyEventType.Type.QUAROFEN_CONFIG_READ_OK, 6000);
                Assert.Equal(short.Parse(def[33]), Device.Apu1.m_base_gain_pitch);
            }
            finally
            {
                // File.Delete does not throw for a file that was never written, so this cleanup
                // holds wherever the test stopped.
                File.Delete(path);
                File.Delete(path + ".config");
            }
        }

        [Fact]
        public void FirmwareUpgradeCancelAndFolderReread()
        {
            // The device reports series 0x30, hardware "C1.0": its firmware files are named so.
            string folder = AppDomain.CurrentDomain.BaseDirectory + "Firmwares";
            Directory.CreateDirectory(folder);
            // A fixed seed gives the same firmware bytes on every run.
            Random random = new Random(7);
            byte[] small = new byte[2500], large = new byte[20000];
            random.NextBytes(small);
            random.NextBytes(large);
            File.WriteAllBytes(Path.Combine(folder, "Quarofen300_APU_C1.0_1.1.0.bin"), small);
            // The larger file, version 1.0.7, is the one whose upgrade is cancelled below.
            File.WriteAllBytes(Path.Combine(folder, "Quarofen300_APU_C1.0_1.0.7.bin"), large);
            try
            {
                int mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_ALLCONTROL, true);
                // In the online data, index 1 holds the module name and index 2 holds its current
                // version.
                List<object> online = Await(mark, ProxyEventType.Type.QUAROFEN_DEVICE_ONLINE, 5000).getData();
                Assert.Equal("Quarofen300_APU_C1.0", online[1]);
                Assert.Equal("1.0.0", online[2]);
                List<object> versions = Await(mark, ProxyEventType.Type.QUAROFEN_VERSION_UPDATA, 3000).getData();
                // The versions are expected in ascending order, 1.0.7 before 1.1.0, although they
                // were written in the opposite order.
                Assert.Equal(new[] { "1.0.7", "1.1.0" }, (string[])versions[1]);

                mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_SELECTVERSION, (byte)1, "1.1.0");
                // Only the status change whose first data item is AllowUpgrade ends the wait, not
                // earlier status changes.
                Await(mark, ProxyEventType.Type.QUAROFEN_STATUS_CHANGE, 5000, d => UpdateStatus.AllowUpgrade.Equals(d[0]));

                mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL, true);
                Await(mark, ProxyEventType.Type.QUAROFEN_STATUS_CHANGE, 10000, d => UpdateStatus.FinishUpdate.Equals(d[0]));
                List<int> percents;
                lock (Events)
                {
                    // Each progress event carries its percent at data index 1.
                    percents = Events.Skip(mark).Where(e => e.getType() == ProxyEventType.Type.QUAROFEN_PROGRESS_UPDATA).Select(e => (int)e.getData()[1]).ToList();
                }
                Assert.Equal(100, percents.Last());
                // OrderBy is stable, so the list equals its sorted copy only if the percents never
                // decrease. For example, [10, 50, 100] passes and [10, 60, 50, 100] fails.
                Assert.Equal(percents.OrderBy(p => p), percents);
                // Device.Firmware[1] must hold exactly the bytes of the 1.1.0 file.
                Assert.Equal(small, Device.Firmware[1]);
                Await(mark, ProxyEventType.Type.QUAROFEN_UPDATE_VERSION, 5000, d => "1.1.0".Equals(d[1]));

                mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_SELECTVERSION, (byte)1, "1.0.7");
                Await(mark, ProxyEventType.Type.QUAROFEN_FIRMWARE_STATUS, 3000, d => FirmwareStatus.EndRead.Equals(d[1]));
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL, true);
                // Waiting for the first progress event means the cancel arrives after the transfer
                // has started.
                Await(mark, ProxyEventType.Type.QUAROFEN_PROGRESS_UPDATA, 5000);
                Do(ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL, false);
                Await(mark, ProxyEventType.Type.QUAROFEN_STATUS_CHANGE, 5000, d => UpdateStatus.CannelUpdate.Equals(d[0]));
                // After the cancel, the device still holds the 1.1.0 bytes, not the 1.0.7 ones.
                Assert.Equal(small, Device.Firmware[1]);

                // A version with no file in the folder is reported as not read.
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_SELECTVERSION, (byte)1, "9.9.9");
                Await(mark, ProxyEventType.Type.QUAROFEN_FIRMWARE_STATUS, 3000, d => FirmwareStatus.ReadTimeout.Equals(d[1]));

                mark = Mark();
                // Re-reading the folder reports BeginRead and then a fresh version list.
                Do(ProxyActionType.Type.ACTION_UPDATA_FILE_UPDATE);
                Await(mark, ProxyEventType.Type.QUAROFEN_FIRMWARE_STATUS, 3000, d => FirmwareStatus.BeginRead.Equals(d[1]));
                Await(mark, ProxyEventType.Type.QUAROFEN_VERSION_UPDATA, 3000);

                // A folder that cannot be read is reported, and read again until it can.
                Directory.Move(folder, folder + ".aside");
                // A plain file at the folder's path makes the folder unreadable. Deleting it and
                // moving the directory back lets the repeated read find both versions again.
                File.WriteAllText(folder, "");
                mark = Mark();
                Do(ProxyActionType.Type.ACTION_UPDATA_FILE_UPDATE);
                Await(mark, ProxyEventType.Type.QUAROFEN_FIRMWARE_STATUS, 3000, d => FirmwareStatus.ReadTimeout.Equals(d[1]));
                File.Delete(folder);
                Directory.Move(folder + ".aside", folder);
                Await(mark, ProxyEventType.Type.QUAROFEN_VERSION_UPDATA, 3000, d => ((string[])d[1]).Length == 2);
            }
            finally
            {
                // The recursive delete removes the folder and both firmware files.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EachModuleIsNamedByItsOwnType()
        {
            // The folder may be empty; this test only needs the online report.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Firmwares");
            Device.Devices[0xA7] = new byte[] { 0x30, 2, 1, 0, 1, 0, 0 };
            int mark = Mark();
            Do(ProxyActionType.Type.ACTION_UPDATA_ALLCONTROL, true);
            // Several modules can come online, so the predicate picks the event whose first data
            // item is the IMU-B node.
            List<object> online = Await(mark, ProxyEventType.Type.QUAROFEN_DEVICE_ONLINE, 5000, d => UAVUpToolNode.NODE_ID_IMU_B.Equals(d[0])).getData();
            Assert.Equal("Quarofen300_IMU-B_C1.0", online[1]);
        }
    }
}
