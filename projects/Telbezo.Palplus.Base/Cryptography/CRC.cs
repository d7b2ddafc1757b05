using System;

namespace Telbezo.Palplus.Base.Cryptography
{
    /// <summary>
    /// CRC-16 (polynomial 0x8005, reflected as 0xA001, initial value 0), used to check data logging
    /// packets. For CRC-32 see <see cref="CRC32"/>.
    /// </summary>
    public class CRC
    {
        private readonly ushort[] table;

        public ushort ComputeChecksum(byte[] bytes, int startIndex, int length)
        {
            ushort crc = 0;

            // Clamped to the array end like CRC32; an empty range returns 0.
            for (int i = startIndex; i < Math.Min(bytes.Length, (long)startIndex + length); i++)
            {
                byte index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ table[index]);
            }

            return crc;
        }

        public CRC()
        {
            ushort poly = 0xA001;
            table = new ushort[256];

            for (ushort i = 0; i < table.Length; ++i)
            {
                ushort value = 0;
                ushort temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ poly);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                table[i] = value;
            }
        }
    }
}
