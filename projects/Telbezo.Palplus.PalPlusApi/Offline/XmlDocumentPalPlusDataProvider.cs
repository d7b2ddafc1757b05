/*
 * Keeps a configuration as one XML document in memory: Read returns the document held and Write
 * replaces it, so nothing reaches a file.
 */
using System;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// A configuration held in an XML document in memory.
	/// </summary>
	public class XmlDocumentPalPlusDataProvider : IPalPlusDataProvider
	{
		private XmlDocument document;

		public XmlDocumentPalPlusDataProvider(XmlDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			this.document = document;
		}

		public XmlDocument Read()
		{
			// Returns the held instance itself, so changes a caller makes to it show up in later
			// reads.
			return document;
		}

		public void Write(XmlDocument configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}
			document = configuration;
		}

		/// <summary>
		/// Nothing to release, since only a reference to a document is held.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
