namespace PhysicalInterface.Message.QuarofenPak
{
    /// <summary>
    /// Frame checksum: the X.25 accumulation (CRC-16/MCRF4XX), reflected polynomial 0x8408,
    /// initial value 0xFFFF, no final XOR. Sent LSB then MSB.
    /// </summary>
    public class CRC16Generater
    {
        private int crcValue;

        public CRC16Generater()
        {
            start_checksum();
        }

        public void start_checksum()
        {
            crcValue = 0xFFFF;
        }

        /// <summary>
        /// Adds one byte to the checksum.
        /// </summary>
        public void Calc_CRC16(int data)
        {
            int tmp = (data & 0xFF) ^ (crcValue & 0xFF);
            tmp = (tmp ^ (tmp << 4)) & 0xFF;
            crcValue = ((crcValue >> 8) & 0xFF) ^ (tmp << 8) ^ (tmp << 3) ^ ((tmp >> 4) & 0xF);
            crcValue &= 0xFFFF;
        }

        public int getLSB()
        {
            return crcValue & 0xFF;
        }

        public int getMSB()
        {
            return (crcValue >> 8) & 0xFF;
        }
    }
}
