using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Serialization;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.DataExchange
{
    /// <summary>
    /// Data package that can be exchanged as xml document, xml file or compressed byte array.
    /// </summary>
    [DataContract]
    public class ExchangeDataPackage
    {
        private const string Header = "ExchangeData";
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDataPackage"/> class.
        /// </summary>
        protected internal ExchangeDataPackage()
        {
            // A new package starts in mode None until a caller sets another mode.
            ExchangeStateInternal = ExchangeMode.None;
        }

        /// <summary>
        /// Gets the exchange mode.
        /// </summary>
        /// <value>
        /// The exchange mode.
        /// </value>
        public ExchangeMode ExchangeState
        {
            get
            {
                return ExchangeStateInternal;
            }
        }


        /// <summary>
        /// Gets or sets the exchange mode.
        /// </summary>
        /// <value>
        /// The exchange mode.
        /// </value>
        [DataMember]
        protected internal ExchangeMode ExchangeStateInternal { get; set; }

        /// <summary>
        /// Stores the exchange data package as xml document.
        /// </summary>
        /// <returns>the xml document</returns>
        public  XmlDocument ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ToXml(stream);
                // Rewinds the stream so the document is loaded from the start of what was just
                // written.
                stream.Seek(0, SeekOrigin.Begin);
                XmlDocument document = new XmlDocument();
                document.Load(stream);
                return document;
            }
        }

        /// <summary>
        /// Stores the exchange data package as dump xml file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public  void ToXml(string fileName)
        {
            using (Stream stream = File.Create(fileName))
            {
                ToXml(stream);
            }
        }

        /// <summary>
        /// Restore dump xml stream into an exchange data package.
        /// </summary>
        /// <param name="aStream">The stream.</param>
        public  static ExchangeDataPackage FromXml(Stream aStream)
        {
        
            var pps=new PalPlusDataContractSerializer(Header);
            return (ExchangeDataPackage)pps.ReadObject(aStream);
        
        }

        /// <summary>
        /// Stores the exchange data package as dump xml file.
        /// </summary>
        /// <param name="aStream">a stream.</param>
        public void ToXml(Stream aStream)
        {
            var pps=new PalPlusDataContractSerializer(Header);
            pps.WriteObject(aStream, this);
        }

        /// <summary>
        /// Restore dump xml file into an exchange data package.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public static ExchangeDataPackage FromXml(string fileName)
        {
            using (Stream stream = File.Open(fileName, FileMode.Open))
            {
                return FromXml(stream);
            }
        }

        /// <summary>
        /// Restore xml document into an exchange data package.
        /// </summary>
        /// <param name="xmlDocument">XmlDocument.</param>
        public static ExchangeDataPackage FromXml(XmlDocument xmlDocument)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                xmlDocument.Save(stream);
                stream.Seek(0, SeekOrigin.Begin);
                return FromXml(stream);
            }
        }


        /// <summary>
        /// Stores the exchange data package as compressed xml byte array.
        /// </summary>
        public byte[] ToByteArray()
        {
            using (MemoryStream aStream = new MemoryStream())
            {
                using (GZipStream compressionStream = new GZipStream(aStream, CompressionMode.Compress))
                {
                    // The GZip stream has to be disposed before ToArray, because disposing it
                    // writes the final compressed bytes and the footer.
                    ToXml(compressionStream);                
                }
                 
                return aStream.ToArray();
              }
        }

        /// <summary>
        /// Restore a compressed xml byte array into an exchange data package. This is the reverse operation of
        /// ToByteArray().
        /// </summary>
        public static ExchangeDataPackage FromByteArray(byte[] byteArray)
        {
            using (MemoryStream stream = new MemoryStream(byteArray))
            using (GZipStream gzipOutputStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                
                // This needs bytes that ToByteArray produced; input that is not GZip data fails
                // while it is being read.
                return FromXml(gzipOutputStream);
            }
        }
    }

    class ExchangeHelper
    {
    internal static byte[] Decompress(byte[] buffer)
    {
        if (buffer == null)
            return null;

        using (MemoryStream memStream = new MemoryStream(buffer))
        using (GZipStream gzipOutputStream = new GZipStream(memStream, CompressionMode.Decompress))
        {
            // The format is a 4-byte length prefix in machine byte order followed by the payload,
            // all inside one GZip stream, as written by Compress. For example, 1000 bytes become
            // the prefix plus 1000 data bytes before compression.
            byte[] binarySizefield = new byte[4];
            gzipOutputStream.Read(binarySizefield, 0, 4);
            int originalSize = BitConverter.ToInt32(binarySizefield, 0);

            byte[] b = new byte[originalSize];

            int offset = 0;
            while (offset < originalSize)
            {
                int read = gzipOutputStream.Read(b, offset, originalSize - offset);
                // Truncated input ends the loop early, so the buffer keeps its full declared size
                // and its tail remains zero bytes.
                if (read <= 0)
                    break;
                offset += read;
            }
            return b;
        }
    }

    internal static byte[] Compress(byte[] data)
    {
        if (data == null)
            return null;

        using (MemoryStream aStream = new MemoryStream())
        {
            using (GZipStream compressionStream = new GZipStream(aStream, CompressionMode.Compress))
            {
                byte[] binarySizefield = BitConverter.GetBytes(data.Length);
                // The length prefix goes inside the compressed stream, which is where Decompress
                // expects to find it.
                compressionStream.Write(binarySizefield, 0, 4);
                compressionStream.Write(data, 0, data.Length);
            }

            return aStream.ToArray();
        }
    }

}
}
