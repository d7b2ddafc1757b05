using System;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// Source and target of an offline machine configuration (an XML document).
	/// </summary>
	public interface IPalPlusDataProvider : IDisposable
	{
		/// <summary>
		/// Reads the configuration.
		/// </summary>
		XmlDocument Read();

		/// <summary>
		/// Writes the configuration.
		/// </summary>
		void Write(XmlDocument configuration);
	}
}
