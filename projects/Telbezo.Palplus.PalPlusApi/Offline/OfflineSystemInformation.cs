/*
 * Holds the identity and version data of a machine read from its configuration. Everything is set
 * once by the internal constructor and exposed only through getters, so an instance never changes
 * after it is built.
 */
using System;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The identity and versions of an offline machine, as read from its configuration.
	/// </summary>
	internal sealed class OfflineSystemInformation : ISystemInformation
	{
		/// <summary>
		/// Stores every argument as given without checking it, so any of them may be null and the
		/// matching property then returns null.
		/// </summary>
		internal OfflineSystemInformation(string name, string serialNumber, string productId, string productVersion, Version softwareVersion,
			Version protocolVersion, string changeSet, string edition, string encryption)
		{
			Name = name;
			SerialNumber = serialNumber;
			ProductId = productId;
			ProductVersion = productVersion;
			SoftwareVersion = softwareVersion;
			ProtocolVersion = protocolVersion;
			ChangeSet = changeSet;
			Edition = edition;
			Encryption = encryption;
		}

		public string Name { get; private set; }

		public string SerialNumber { get; private set; }

		public string ProductId { get; private set; }

		public string ProductVersion { get; private set; }

		public Version SoftwareVersion { get; private set; }

		public Version ProtocolVersion { get; private set; }

		public string ChangeSet { get; private set; }

		public string Edition { get; private set; }

		public string Encryption { get; private set; }

		public override string ToString()
		{
			// For example, name Press1, product version 2.0 and serial 123 give "Press1 (2.0,
			// 123)"; a null part prints as empty text.
			return string.Format("{0} ({1}, {2})", Name, ProductVersion, SerialNumber);
		}
	}
}
