using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The identity and versions of a machine.
	/// </summary>
	public interface ISystemInformation
	{
		/// <summary>
		/// The name of the machine.
		/// </summary>
		string Name { get; }

		string SerialNumber { get; }

		string ProductId { get; }

		/// <summary>
		/// The product version text, e.g. "2.4.1".
		/// </summary>
		string ProductVersion { get; }

		Version SoftwareVersion { get; }

		Version ProtocolVersion { get; }

		/// <summary>
		/// The change set the software was built from.
		/// </summary>
		string ChangeSet { get; }

		/// <summary>
		/// The edition of the software.
		/// </summary>
		string Edition { get; }

		/// <summary>
		/// The encryption the machine supports.
		/// </summary>
		string Encryption { get; }
	}
}
