using System;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// A configuration in a stream, as a gzip compressed XML document. Disposing the provider closes the stream.
	/// </summary>
	public class GZipOfflineDataProvider : IPalPlusDataProvider
	{
		private readonly Stream stream;

		public GZipOfflineDataProvider(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			this.stream = stream;
		}

		public XmlDocument Read()
		{
			var document = new XmlDocument();
			using (var gzip = new GZipStream(stream, CompressionMode.Decompress, true))
			using (var reader = XmlReader.Create(gzip, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				document.Load(reader);
			}
			return document;
		}

		/// <summary>
		/// Writes the compressed document to the stream (completely: the compressed data ends with this call).
		/// </summary>
		public void Write(XmlDocument configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}
			using (var gzip = new GZipStream(stream, CompressionMode.Compress, true))
			{
				configuration.Save(gzip);
			}
		}

		/// <summary>
		/// Flushes the stream.
		/// </summary>
		public void Flush()
		{
			stream.Flush();
		}

		public void Dispose()
		{
			stream.Dispose();
		}
	}
}
