/*
 * Stores a configuration as an XML file at one path: Read loads the whole file into a new
 * XmlDocument, and Write replaces the file with an indented copy of the given document.
 */
using System;
using System.IO;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// A configuration in an XML file.
	/// </summary>
	public class FilePalPlusDataProvider : IPalPlusDataProvider
	{
		private readonly string path;

		public FilePalPlusDataProvider(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path");
			}
			this.path = path;
		}

		public XmlDocument Read()
		{
			var document = new XmlDocument();
			// DTDs are refused and no resolver is set, so a file with a DOCTYPE fails to load and
			// no external resource is fetched.
			using (var reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				document.Load(reader);
			}
			return document;
		}

		public void Write(XmlDocument configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}
			using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
			{
				configuration.Save(writer);
			}
		}

		/// <summary>
		/// There is nothing to release, because each call opens and closes the file itself.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
