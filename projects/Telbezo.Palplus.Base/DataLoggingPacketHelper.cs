using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Telbezo.Palplus.Base.Cryptography;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// 	Class that serializes DataLoggingPacket to output stream and
    /// 	deserializes data logging packet from input stream.
    /// </summary>
    public class DataLoggingPacketHelper
    {
        /// <summary>
        /// 40 = 4 header + 16 id + 1 type + 1 topic + 8 data + 8 timestamp + 2 CRC.
        /// </summary>
        internal static readonly int MINIMUMPACKLENGTH = 40;
        internal static readonly int MAXIMUMPARAMETERLENGTH = 128;

        private static readonly CRC CRC16 = new CRC();

        /// <summary>
        /// Converts bytes to DataLoggingPacket structure.
        /// </summary>
        /// <param name="dataPacket">Bytes that represent DataLoggingPacket.</param>
        /// <returns>Deserialized DataLoggingPacket packet.</returns>
        public static DataLoggingPacket ToDataLoggingPacket(byte[] dataPacket)
        {
            // Validate packet preamble
            ushort preamble = BitConverter.ToUInt16(dataPacket, 0);
            int length = BitConverter.ToUInt16(dataPacket, 2);

            // The preamble is the length XORed with a constant, so a corrupted length or a
            // misaligned stream fails here.
            if (preamble != CalcPreeamble(length))
            {
                throw new InvalidDataException("Packet has invalid preamble =" + preamble);
            }

            // Validate checksum
            ushort checksumCalc = CRC16.ComputeChecksum(dataPacket, 0, length - 2);
            ushort checksumRead = BitConverter.ToUInt16(dataPacket, length - 2);
            if (checksumCalc != checksumRead)
            {
                throw new InvalidDataException("Packet has invalid checksum");
            }

            // A byte offset is enough because the fixed fields end at 36 and the name starts
            // there.
            byte offset = 4;

            var objectIdBuffer = new byte[16];
            Array.Copy(dataPacket, offset, objectIdBuffer, 0, 16);
            offset += 16;
            var objectId = new Guid(objectIdBuffer);

            var dataTyperaw = (byte)dataPacket[offset];
            offset++;
            var topic = (byte)dataPacket[offset];
            offset++;
            var dataBuffer = new byte[8];
            Array.Copy(dataPacket, offset, dataBuffer, 0, 8);
            offset += 8;

            object data;
            switch ((DataLoggingType)dataTyperaw)
            {
                case DataLoggingType.Double:
                    data = BitConverter.ToDouble(dataBuffer, 0);
                    break;
                case DataLoggingType.Int:
                    data = BitConverter.ToInt32(dataBuffer, 0);
                    break;
                case DataLoggingType.Float:
                    data = BitConverter.ToSingle(dataBuffer, 0);
                    break;
                case DataLoggingType.Bool:
                    // Bool reads only the first of the 8 data bytes; the rest are padding.
                    data = BitConverter.ToBoolean(dataBuffer, 0);
                    break;
                default:
                    throw new InvalidDataException("Packet has unsupported data type: " + dataTyperaw);
            }

            // Ticks are stored without DateTimeKind, so the result is always Unspecified.
            var timeStamp = new DateTime(BitConverter.ToInt64(dataPacket, offset));
            offset += 8;
            // The name is everything between offset 36 and the CRC, with no length field of its
            // own.
            string parameterName = Encoding.UTF8.GetString(dataPacket, offset, length - 2 - offset);

            return new DataLoggingPacket(objectId, timeStamp, parameterName, (SubscriptionTopics)topic, data);
        }

        /// <summary>
        /// Serializes DataLoggingPacket to bytes
        /// </summary>
        /// <param name="packet">DataLoggingPacket to serialize.</param>
        /// <param name="buffer">Output buffer.</param>
        /// <returns>Total number of bytes written to the buffer.</returns>
        public static int ToBinary(DataLoggingPacket packet, out byte[] buffer)
        {
            // Validate packet
            if (!packet.IsValid)
            {
                throw new InvalidDataException("Packet is invalid! pack=" + packet);
            }
            // The name is measured in UTF-8 bytes, which is what the buffer holds.
            byte[] nameBytes = Encoding.UTF8.GetBytes(packet.ParameterName);
            if (nameBytes.Length > MAXIMUMPARAMETERLENGTH)
            {
                throw new ArgumentOutOfRangeException("Packet ParamaterName can have maximun " + MAXIMUMPARAMETERLENGTH + " bytes");
            }

            var dataValue = packet.Data;
            if (dataValue == null)
            {
                throw new ArgumentNullException("Packet Data is null");
            }

            // Four bytes header {2 bytes preamble + 2 bytes length}
            // 16 bytes object ID + 1 byte DataType + 1 byte Topic + 8 bytes DataValue + 8 bytes TimeStamp + ParameterName (up to 128-bytes) + 2 bytes CRC
            buffer = new byte[MINIMUMPACKLENGTH + nameBytes.Length];

            var offset = 4; // Skip preamble and packet length, since they are calculate at end of the buffer processing

            Array.Copy(packet.ObjectId.ToByteArray(), 0, buffer, offset, 16);
            offset += 16;

            buffer[offset] = (byte)packet.DataType;
            offset++;

            buffer[offset] = (byte)packet.Topic;
            offset++;

            byte[] datapart;

            switch (packet.DataType)
            {
                case DataLoggingType.Double:
                    datapart = BitConverter.GetBytes((double)dataValue);
                    break;
                case DataLoggingType.Int:
                    datapart = BitConverter.GetBytes((int)dataValue);
                    break;
                case DataLoggingType.Float:
                    datapart = BitConverter.GetBytes((float)dataValue);
                    break;
                case DataLoggingType.Bool:
                    datapart = BitConverter.GetBytes((bool)dataValue);
                    break;
                default:
                    throw new InvalidDataException("Packet specified data type is not supported in Datalogging Subscriptions. Unsupported type:" + dataValue.GetType().Name);
            }
            Array.Copy(datapart, 0, buffer, offset, datapart.Length);
            // Always advances 8 so the layout is fixed; int, float and bool leave the remaining
            // bytes zero.
            offset += 8;

            datapart = BitConverter.GetBytes(packet.TimeStamp.Ticks);
            Array.Copy(datapart, 0, buffer, offset, 8);
            offset += 8;

            Array.Copy(nameBytes, 0, buffer, offset, nameBytes.Length);
            offset += nameBytes.Length;

            // Example: name of 10 bytes ends at offset 46, so the packet length is 48 including
            // the CRC.
            var packetLength = offset + 2;

            // Write header
            Array.Copy(BitConverter.GetBytes(CalcPreeamble(packetLength)), 0, buffer, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)packetLength), 0, buffer, 2, 2);

            // Write checksum
            Array.Copy(BitConverter.GetBytes(CRC16.ComputeChecksum(buffer, 0, packetLength - 2)), 0, buffer, offset, 2);
            offset += 2;

            return packetLength;
        }

        private static ushort CalcPreeamble(int value)
        {
            // Example: a length of 48 (0x0030) gives a preamble of 0x7515.
            return (ushort)(value ^ 0x7525); // Can be any number beside 0x00000 and 0xffff
        }

        /// <summary>
        /// Wait for and reads an incoming packet from a NetworkStream.
        /// </summary>
        /// <remarks>
        /// This method uses blocking Read() operation to read data from the stream, I.E. 
        /// this method returns after it reads THE ENTIRE packet from the stream
        /// </remarks>
        /// <param name="stream">Stream to read packet from.</param>
        /// <param name="buffer">Buffer to write data to</param>
        /// <returns>Length of previously known packet type (I.E. the length of the data written <paramref name="buffer"/>)</returns>
        public static int ReadNextDataPacket(NetworkStream stream, out byte[] buffer)
        {
            // The buffer is sized for the largest legal packet, so the returned length, not the
            // buffer size, marks the end of the data.
            buffer = new byte[MINIMUMPACKLENGTH + MAXIMUMPARAMETERLENGTH];
            // A single Read may return fewer than 4 bytes on a healthy stream, so keep reading
            // until the header is complete or the peer closes the connection.
            int readBytes = ReadUpTo(stream, buffer, 0, 4);

            // Check if we have valid packet rolling, preamble and length are valid
            if (readBytes != 4)
            {
                throw new InvalidDataException("Packet has invalid header size!");
            }

            var preamble = BitConverter.ToUInt16(buffer, 0);
            var length = BitConverter.ToUInt16(buffer, 2);
            if (preamble != CalcPreeamble(length))
            {
                throw new InvalidDataException("Packet has invalid header preamble =" + preamble);
            }
            // The range check bounds the reads below so they cannot run past the buffer.
            if (length < MINIMUMPACKLENGTH || length > MINIMUMPACKLENGTH + MAXIMUMPARAMETERLENGTH)
            {
                throw new InvalidDataException("Packet has impossible length =" + length);
            }

            // A peer that closes early leaves fewer bytes; the truncation check below reports it.
            readBytes = ReadUpTo(stream, buffer, readBytes, length);

            if (readBytes != length)
            {
                throw new InvalidDataException("Packet is truncated! read=" + readBytes + " expected=" + length);
            }
            return length;
        }

        /// <summary>
        /// Reads until buffer holds count bytes or the peer closes the connection (a Read of zero
        /// bytes); returns the number of bytes now held.
        /// </summary>
        private static int ReadUpTo(NetworkStream stream, byte[] buffer, int readBytes, int count)
        {
            while (readBytes < count)
            {
                int read = stream.Read(buffer, readBytes, count - readBytes);
                if (read <= 0)
                {
                    break;
                }
                readBytes += read;
            }
            return readBytes;
        }
    }
}
