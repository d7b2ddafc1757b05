/*
 * Computes a table-driven CRC-32 over a byte range, shifting bits out least-significant first. The
 * constructor fills the 256-entry lookup table, and ComputeChecksum then reads it once per byte.
 */
using System;

namespace Telbezo.Palplus.Base.Cryptography
{
    public class CRC32
    {
        private uint[] table;

        public uint ComputeChecksum(byte[] bytes, int startIndex, int length)
        {
            uint crc = 0xffffffff;

            // The long cast keeps startIndex + length from overflowing int, and the bound stops at
            // the array end, so an overlong length is clipped; an empty range returns 0.
            for (int i = startIndex; i < Math.Min(bytes.Length, (long)startIndex + length); i++)
            {
                byte index = (byte)(((crc) & 0xff) ^ bytes[i]);
                crc = (uint)((crc >> 8) ^ table[index]);
            }

            return ~crc;
        }

        public byte[] ComputeChecksumBytes(byte[] bytes, int startIndex, int length)
        {
            // Byte order follows BitConverter, so it is the platform's endianness.
            return BitConverter.GetBytes(ComputeChecksum(bytes, startIndex, length));
        }

        public CRC32()
        {
            uint poly = 0xedb88320;
            table = new uint[256];
            uint temp = 0;

            for (uint i = 0; i < table.Length; ++i)
            {
                temp = i;

                for (int j = 8; j > 0; --j)
                {
                    if ((temp & 1) == 1)
                    {
                        temp = (uint)((temp >> 1) ^ poly);
                    }
                    else
                    {
                        temp >>= 1;
                    }
                }
                table[i] = temp;
            }
        }
    }
}
