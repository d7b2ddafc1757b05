/*
 * Hashes two GUIDs, or one UTF-8 string, with MD5 and returns the 16-byte digest as raw bytes, as
 * a Guid, or as hex text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Telbezo.Palplus.Base.Cryptography
{
    public class MD5Helper
    {
        /// <summary>
        /// The digest covers the 32 bytes of guid1 followed by those of guid2, so swapping the
        /// arguments changes the result.
        /// </summary>
        public static byte[] CalculateMD5Hash(Guid guid1, Guid guid2)
        {
            MD5 md5 = MD5.Create();

            using (MemoryStream stream = new MemoryStream(100))
            {
                byte[] tmp = guid1.ToByteArray();
                stream.Write(tmp, 0, tmp.Length);

                tmp = guid2.ToByteArray();
                stream.Write(tmp, 0, tmp.Length);

                byte[] input = stream.ToArray();
                return md5.ComputeHash(input);
            }
        }

        public static Guid CalculateMD5HashAsGuid(Guid guid1, Guid guid2)
        {
            // The Guid constructor reads its first three fields little-endian, so this Guid's text
            // differs from CalculateMD5HashAsString for the same inputs.
            return new Guid(CalculateMD5Hash(guid1, guid2));
        }

        public static string CalculateMD5HashAsString(Guid guid1, Guid guid2)
        {
            byte[] md5Hash = CalculateMD5Hash(guid1, guid2);

            StringBuilder hexString = new StringBuilder();
            for (int i = 0; i < md5Hash.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so the 16-byte digest becomes 32
                // characters.
                hexString.Append(md5Hash[i].ToString("X2"));
            }
            return hexString.ToString();
        }

        public static string CalculateMD5Hash(string stringToHash)
        {
            MD5 md5 = MD5.Create();
            // A null string throws from GetBytes before any hashing.
            byte[] input = System.Text.Encoding.UTF8.GetBytes(stringToHash);
            byte[] hash = md5.ComputeHash(input);

            StringBuilder stringBuilder = new StringBuilder();

            foreach (var byteValue in hash)
            {
                stringBuilder.Append(byteValue.ToString("X2"));
            }

            return stringBuilder.ToString();
        }
    }
}
