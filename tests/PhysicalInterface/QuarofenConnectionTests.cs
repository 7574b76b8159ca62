/*
 * QuarofenConnection is tested against a raw loopback TCP socket. The constructor starts a
 * listener on a free port, connects the connection to it, and keeps the accepted socket's stream
 * as peer. Bytes written to peer come back as packets through receivePacketUpdata into the
 * received queue. Whatever sendData sends is read back from peer byte for byte. disconnectUpdata
 * sets the disconnected signal that the close test waits on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PhysicalInterface.Connection;
using PhysicalInterface.Interface;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using PhysicalInterface.Message.QuarofenMessage.Update;
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Parameter;
using Xunit;

namespace Tests.PhysicalInterface
{
    public class QuarofenConnectionTests : IConnectionObserver, IDisposable
    {
        /// <summary>
        /// The blocking queue hands packets from the connection's notifying thread to the test
        /// thread, which waits with a timeout.
        /// </summary>
        private readonly BlockingCollection<packMes> received = new BlockingCollection<packMes>();
        private readonly ManualResetEventSlim disconnected = new ManualResetEventSlim();
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly QuarofenConnection connection = new QuarofenConnection();
        private readonly NetworkStream peer;

        public QuarofenConnectionTests()
        {
            listener.Start();
            // The test observes the connection before connecting, so no early packet or state
            // change is missed.
            connection.addConnectionStateNotify(this);
            connection.connect(new ConnectionParameter(ConnectionTypes.Type.TCP, new Dictionary<string, string>
            {
                { "extra_tcp_server_ip", "127.0.0.1" },
                { "extra_tcp_server_port", ((IPEndPoint)listener.LocalEndpoint).Port.ToString() }
            }));
            // The accept follows connect and must finish within 5 s, or construction fails.
            var accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(5000));
            peer = accept.Result.GetStream();
            // With a read timeout set, a frame that never arrives makes peer.Read throw instead of
            // blocking the test forever.
            peer.ReadTimeout = 5000;
        }

        private static GCSToAPU1 Apu1(short baseGainPitch)
        {
            // A negative field and, below, a version byte above 0x7F make the round trip cover
            // sign and the high bit.
            var msg = new GCSToAPU1 { GUID = 0x1122334455667788UL, m_base_gain_pitch = baseGainPitch, m_vel_lon_max = -7 };
            msg.Version[2] = 0x84;
            return msg;
        }

        private GCSToAPU1 NextMessage()
        {
            packMes mes;
            Assert.True(received.TryTake(out mes, 5000), "no frame delivered");
            // IsType fails unless the unpacked message is exactly GCSToAPU1, then returns it
            // already cast.
            return Assert.IsType<GCSToAPU1>(mes.getPackage().unpack());
        }

        [Fact]
        public void FrameCrossesTheLinkBothWays()
        {
            byte[] frame = Apu1(321).pack().encodePacket();
            peer.Write(frame, 0, frame.Length);
            GCSToAPU1 got = NextMessage();
            Assert.Equal(0x1122334455667788UL, got.GUID);
            Assert.Equal(321, got.m_base_gain_pitch);
            Assert.Equal(-7, got.m_vel_lon_max);
            Assert.Equal(0x84, got.Version[2]);

            QuarofenPacket packet = Apu1(5).pack();
            Assert.True(connection.sendData(new packMes(packet)));
            byte[] expected = packet.encodePacket();
            byte[] buffer = new byte[expected.Length];
            // Read may return fewer bytes than asked, so reads continue until the whole frame is
            // in the buffer.
            for (int n = 0; n < buffer.Length;)
            {
                n += peer.Read(buffer, n, buffer.Length - n);
            }
            Assert.Equal(expected, buffer);
        }

        [Fact]
        public void FrameWithBadCrcIsDroppedAndNextFrameDelivered()
        {
            byte[] bad = Apu1(1).pack().encodePacket();
            // XOR with 0x5A changes the byte four from the end of the frame, which this test
            // expects to be rejected as a bad CRC.
            bad[bad.Length - 4] ^= 0x5A;
            byte[] good = Apu1(2).pack().encodePacket();
            peer.Write(bad, 0, bad.Length);
            peer.Write(good, 0, good.Length);
            Assert.Equal(2, NextMessage().m_base_gain_pitch);
            // After the good frame, the queue is empty, so the damaged frame produced no packet.
            Assert.Equal(0, received.Count);
        }

        [Fact]
        public void PeerClosingTheLinkDisconnects()
        {
            peer.Close();
            Assert.True(disconnected.Wait(5000), "no disconnect after the peer closed the link");
        }

        [Fact]
        public void EachDeletedObserverStopsBeingNotified()
        {
            var first = new Observer();
            var second = new Observer();
            connection.addConnectionStateNotify(first);
            connection.addConnectionStateNotify(second);
            Assert.True(connection.deleteConnectionStateNotify(first));
            Assert.True(connection.deleteConnectionStateNotify(second));
            // Calling the port-change hook directly must reach neither deleted observer, so the
            // sum stays 0.
            connection.onPortChangeListener(null);
            Assert.Equal(0, first.PortChanges + second.PortChanges);
        }

        [Fact]
        public void PackedPoolDeviceReplyDecodesAsOne()
        {
            Assert.IsType<RespPoolDeviceInfo>(new RespPoolDeviceInfo().pack().unpack());
        }

        public void Dispose()
        {
            // The test stops observing before disconnecting, so its own disconnect does not reach
            // this instance's handlers.
            connection.deleteConnectionStateNotify(this);
            connection.disconnect();
            peer.Close();
            listener.Stop();
        }

        public void startingConnectionUpdata(object sender, EventArgs e) { }
        public void receivePacketUpdata(object sender, packMes e) { received.Add(e); }
        public void connectUpdata(object sender, EventArgs e) { }
        public void disconnectUpdata(object sender, EventArgs e) { disconnected.Set(); }
        public void comErrorUpdata(object sender, StringMes e) { }
        public void portChangeUpdata(object sender, ConnectionParameter e) { }

        /// <summary>
        /// Only port changes are counted, which is all the observer-deletion test needs.
        /// </summary>
        private class Observer : IConnectionObserver
        {
            public int PortChanges;

            public void startingConnectionUpdata(object sender, EventArgs e) { }
            public void receivePacketUpdata(object sender, packMes e) { }
            public void connectUpdata(object sender, EventArgs e) { }
            public void disconnectUpdata(object sender, EventArgs e) { }
            public void comErrorUpdata(object sender, StringMes e) { }
            public void portChangeUpdata(object sender, ConnectionParameter e) { PortChanges++; }
        }
    }
}
