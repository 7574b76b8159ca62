using AssistantManager.YModemControl;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace AssistantManagerTests
{
    /// <summary>
    /// The test plays the receiving device: it asks with 'C', ACKs and checks every frame.
    /// </summary>
    public class YModemTests
    {
        /// <summary>
        /// C asks the sender for CRC-16 mode; two CANs abort the transfer.
        /// </summary>
        private const byte SOH = 0x01, STX = 0x02, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, C = (byte)'C';

        private readonly YModem Sender = new YModem();
        private readonly BlockingCollection<byte[]> Frames = new BlockingCollection<byte[]>();
        private readonly List<TransferStatus> Statuses = new List<TransferStatus>();
        private readonly List<int> Percents = new List<int>();

        public YModemTests()
        {
            // Every frame the sender emits is queued, so Reply can wait for it.
            Sender.SendBytes += (s, e) => Frames.Add(e.Data);
            Sender.StatusChange += (s, e) => Statuses.Add(e.CurrentStatus);
            Sender.ProgressUpdate += (s, e) => Percents.Add(e.Percent);
        }

        /// <summary>
        /// Feeds the receiver's bytes and takes the next frame, failing if none arrives within 1 s.
        /// </summary>
        private byte[] Reply(params byte[] bytes)
        {
            Sender.ReceiveBytes(bytes);
            byte[] frame;
            Assert.True(Frames.TryTake(out frame, 1000), "no frame");
            return frame;
        }

        /// <summary>
        /// CRC-16 with polynomial 0x1021 and start value 0, computed bit by bit from the high bit;
        /// "123456789" gives 0x31C3.
        /// </summary>
        private static int Crc(byte[] d, int offset, int count)
        {
            int crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                for (int bit = 7; bit >= 0; bit--)
                {
                    bool top = ((crc >> 15) ^ (d[i] >> bit)) % 2 != 0;
                    crc = ((crc << 1) & 0xFFFF) ^ (top ? 0x1021 : 0);
                }
            }
            return crc;
        }

        /// <summary>
        /// Checks header, block number and CRC of a block frame and returns its payload.
        /// </summary>
        private static byte[] Payload(byte[] f, byte type, int number)
        {
            // A frame is type, number, complement, payload, then the CRC high byte and low byte:
            // 1029 bytes for STX and 133 for SOH.
            int size = type == STX ? 1024 : 128;
            Assert.Equal(size + 5, f.Length);
            Assert.Equal(new byte[] { type, (byte)number, (byte)~number }, f.Take(3));
            Assert.Equal(Crc(f, 3, size), f[size + 3] << 8 | f[size + 4]);
            return f.Skip(3).Take(size).ToArray();
        }

        private int Ends()
        {
            return Statuses.Count(s => s == TransferStatus.SendFinish || s == TransferStatus.SendCannel);
        }

        [Fact]
        public void SendsFileWholeToReceiver()
        {
            Assert.Equal(0x31C3, Crc(Encoding.ASCII.GetBytes("123456789"), 0, 9));
            byte[] data = new byte[3000];
            new Random(1).NextBytes(data);
            Sender.SendFile(data, "fw.bin");
            Assert.Equal(0, Frames.Count);

            // Block 0 holds the name, a NUL, the decimal size and a NUL: 7 + 5 = 12 bytes,
            // followed by zeros.
            byte[] name = Payload(Reply(C), SOH, 0);
            Assert.Equal(Encoding.ASCII.GetBytes("fw.bin\0" + "3000\0"), name.Take(12));
            Assert.All(name.Skip(12), b => Assert.Equal(0, b));

            List<byte> received = new List<byte>();
            byte[] frame = Reply(ACK, C);
            for (int n = 1; frame[0] != EOT; n++)
            {
                received.AddRange(Payload(frame, STX, n));
                frame = Reply(ACK);
            }
            // The first EOT is NAKed, so it must be sent again before the ACK.
            Assert.Equal(EOT, Reply(NAK)[0]);
            Sender.ReceiveBytes(new byte[] { ACK });
            Assert.Equal(0, Frames.Count);
            Assert.All(Payload(Reply(C), SOH, 0), b => Assert.Equal(0, b));
            Sender.ReceiveBytes(new byte[] { ACK });

            // 3000 bytes need three 1024-byte blocks, 3072 bytes in all, with the last 72 bytes
            // padded with 0x1A.
            Assert.Equal(3072, received.Count);
            Assert.Equal(data, received.Take(3000));
            Assert.All(received.Skip(3000), b => Assert.Equal(0x1A, b));
            Assert.Equal(100, Percents.Last());
            Assert.Equal(TransferStatus.SendFinish, Statuses.Last());
            Assert.Equal(1, Ends());
            Assert.Equal(0, Frames.Count);
        }

        [Fact]
        public void ErrorPathsEndInSendCannel()
        {
            byte[] data = new byte[2000];
            Sender.SendFile(data, "fw.bin");
            byte[] block0 = Reply(C);
            Assert.Equal(block0, Reply(NAK));
            byte[] block1 = Reply(ACK, C);
            Assert.Equal(block1, Reply(NAK));
            // Block 2 carries its number and its complement, 255 - 2 = 253.
            Assert.Equal(new byte[] { 2, 253 }, Reply(ACK).Skip(1).Take(2));
            Sender.ReceiveBytes(new byte[] { CAN, CAN });
            Assert.Equal(TransferStatus.SendCannel, Statuses.Last());
            // After a cancel, further replies get no frame.
            Sender.ReceiveBytes(new byte[] { ACK, C });
            Assert.Equal(0, Frames.Count);

            Sender.SendFile(data, "fw.bin");
            Reply(C);
            Sender.SendCannel();
            Assert.Equal(new byte[] { CAN, CAN }, Frames.Take());
            Assert.Equal(TransferStatus.SendCannel, Statuses.Last());

            // An empty file reports DataNone, but the transfer ends only when the receiver's C is
            // answered with CAN CAN.
            Sender.SendFile(new byte[0], "fw.bin");
            Assert.Contains(TransferStatus.DataNone, Statuses.Skip(Statuses.LastIndexOf(TransferStatus.SendStart)));
            Assert.Equal(2, Ends());
            Assert.Equal(new byte[] { CAN, CAN }, Reply(C));
            Assert.Equal(TransferStatus.SendCannel, Statuses.Last());
            Assert.Equal(3, Ends());
        }
    }
}
