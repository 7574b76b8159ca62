/*
 * Buffers protocol payload bytes in a fixed 65536-byte array with two cursors: position, moved
 * forward by add and the put methods, and the public index, moved forward by the get methods.
 * Integers are stored low byte first, except that getLongReverse reads high byte first. Reads are
 * not bounded by position, so decoders call resetIndex and read fields in the order they were
 * written. QuarofenStatus counts received packets and CRC errors.
 */
using System;
using System.Text;

namespace PhysicalInterface.Message.QuarofenPak
{
    public class QuarofenPayload
    {
        static byte UNSIGNED_BYTE_MIN_VALUE = 0;
        static short UNSIGNED_BYTE_MAX_VALUE = 255;

        static short UNSIGNED_SHORT_MIN_VALUE = 0;
        static int UNSIGNED_SHORT_MAX_VALUE = 65535;

        static int UNSIGNED_INT_MIN_VALUE = 0;
        static long UNSIGNED_INT_MAX_VALUE = 4294967295L;//4.29E9

        static long UNSIGNED_LONG_MIN_VALUE = 0;


        public static int MAX_PAYLOAD_SIZE = 65536;

        /// <summary>
        /// position is the count of bytes written and is what size returns; index is the separate
        /// read cursor.
        /// </summary>
        byte[] payload;
        int position;
        public int index;

        public QuarofenPayload()
        {
            payload = new byte[MAX_PAYLOAD_SIZE];
            position = 0;
        }

        /// <summary>
        /// Returns the backing array itself at its full 65536 length; only the first size() bytes
        /// were written.
        /// </summary>
        public byte[] getData()
        {
            return payload;
        }

        public int size()
        {
            return position;
        }

        /// <summary>
        /// There is no check against the array length, so the 65537th write throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void add(byte b)
        {
            payload[position] = b;
            position++;
        }

        public void add(sbyte b)
        {
            payload[position] = (byte)b;
            position++;
        }



        //索引清零 

        public void resetIndex()
        {
            index = 0;
        }

        //数据包收取；

        public byte getByte()
        {
            byte b = 0;
            b = (byte)((payload[index] & 0xff) | 0x00);
            index = index + 1;
            return b;
        }

        public sbyte getSbyte()
        {
            sbyte b = 0;
            b = (sbyte)((payload[index] & 0xff) | 0x00);
            index = index + 1;
            return b;
        }

        public short getShort()
        {
            short s = 0;
            // Bytes 0x34 then 0x12 give (0x12 << 8) | 0x34 = 0x1234; a high byte of 0x80 or more
            // yields a negative short.
            s = (short)((payload[index + 1] & 0xff) << 8);
            s |= (short)((payload[index] & 0xff) | 0x00);
            index = index + 2;
            return s;
        }

        public ushort getUnsignedShort()
        {
            // The cast reinterprets the bits, so a stored -1 comes back as 65535.
            return (ushort)this.getShort();
        }


        public int getInt()
        {

            int i = 0;
            // Bytes 01 00 00 00 decode to 1, and bytes 00 00 00 80 decode to int.MinValue.
            i = (payload[index + 3] & 0xff) << 24;
            i |= (payload[index + 2] & 0xff) << 16;
            i |= (payload[index + 1] & 0xff) << 8;
            i |= (payload[index + 0] & 0xff) | 0x00;
            index = index + 4;
            return i;
        }

        public uint getUnsignedInt()
        {
            return (uint)this.getInt();
        }


        public long getLong()
        {
            long longValue = 0;
            // Each byte is at most 0xff, so the 0xffffL mask only widens it to long before the
            // shift.
            longValue = (payload[index + 7] & 0xffffL) << 56;
            longValue |= (payload[index + 6] & 0xffffL) << 48;
            longValue |= (payload[index + 5] & 0xffffL) << 40;
            longValue |= (payload[index + 4] & 0xffffL) << 32;
            longValue |= (payload[index + 3] & 0xffffL) << 24;
            longValue |= (payload[index + 2] & 0xffffL) << 16;
            longValue |= (payload[index + 1] & 0xffffL) << 8;
            longValue |= (payload[index + 0] & 0xffffL) | 0x00;
            index = index + 8;
            return longValue;
        }

        public ulong getUnsignedLong()
        {
            return (ulong)(this.getLong());
        }

        /// <summary>
        /// Works like getLong but reads high byte first: bytes 01 00 00 00 00 00 00 00 give
        /// 0x0100000000000000.
        /// </summary>
        public long getLongReverse()
        {
            long longValue = 0;
            longValue = (payload[index + 0] & 0xffffL) << 56;
            longValue |= (payload[index + 1] & 0xffffL) << 48;
            longValue |= (payload[index + 2] & 0xffffL) << 40;
            longValue |= (payload[index + 3] & 0xffffL) << 32;
            longValue |= (payload[index + 4] & 0xffffL) << 24;
            longValue |= (payload[index + 5] & 0xffffL) << 16;
            longValue |= (payload[index + 6] & 0xffffL) << 8;
            longValue |= (payload[index + 7] & 0xffffL) | 0x00;
            index = index + 8;
            return longValue;
        }

        public float getFloat()
        {
            // BitConverter uses the machine's byte order, so floats match the low-byte-first
            // integers only on little-endian hosts.
            float f = BitConverter.ToSingle(payload, index);
            index = index + 4;
            return f;
        }

        //////////////////
        public void putByte(byte data)
        {
            this.add(data);
        }

        public void putByte(sbyte data)
        {
            this.add(data);
        }

        public void putShort(short data)
        {
            // The byte cast keeps the low eight bits, so -2 (0xFFFE) is written as FE then FF.
            this.add((byte)(data));
            this.add((byte)(data >> 8));
        }

        public void putUnsignedShort(ushort data)
        {
            this.putShort((short)data);
        }


        public void putInt(int data)
        {
            this.add((byte)(data));
            this.add((byte)(data >> 8));
            this.add((byte)(data >> 16));
            this.add((byte)(data >> 24));
        }

        public void putUnsignedInt(uint data)
        {
            this.putInt((int)data);
        }


        public void putLong(long data)
        {
            this.add((byte)(data));
            this.add((byte)(data >> 8));
            this.add((byte)(data >> 16));
            this.add((byte)(data >> 24));
            this.add((byte)(data >> 32));
            this.add((byte)(data >> 40));
            this.add((byte)(data >> 48));
            this.add((byte)(data >> 56));
        }

        public void putUnsignedLong(ulong data)
        {
            this.putLong((long)data);
        }

        public void putFloat(float data)
        {
            byte[] temp = BitConverter.GetBytes(data);
            for (int i = 0; i != 4; i++)
            {
                this.putByte(temp[i]);
            }
        }
    }



    internal class QuarofenStatus
    {
        public int receivedPacketCount;
        public int crcErrorCount;

        /// <summary>
        /// Only the counter changes; the packet argument is not read.
        /// </summary>
        public void newPacket(QuarofenPacket packet)
        {
            receivedPacketCount++;
        }

        public void crcError()
        {
            crcErrorCount++;
        }

        public void ResetStats()
        {
            crcErrorCount = 0;
            receivedPacketCount = 0;
        }
    }
}
