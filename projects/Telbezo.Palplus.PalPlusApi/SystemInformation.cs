using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// System information of a machine that is not known, e.g. because it could not be read.
	/// </summary>
	public sealed class SystemInformation : ISystemInformation
	{
		/// <summary>
		/// The information of an unknown machine: empty texts and version 0.0.
		/// </summary>
		public static readonly ISystemInformation Undefined = new SystemInformation();

		private SystemInformation()
		{
		}

		public string Name
		{
			get { return string.Empty; }
		}

		public string SerialNumber
		{
			get { return string.Empty; }
		}

		public string ProductId
		{
			get { return string.Empty; }
		}

		public string ProductVersion
		{
			get { return string.Empty; }
		}

		public Version SoftwareVersion
		{
			get { return new Version(0, 0); }
		}

		public Version ProtocolVersion
		{
			get { return new Version(0, 0); }
		}

		public string ChangeSet
		{
			get { return string.Empty; }
		}

		public string Edition
		{
			get { return string.Empty; }
		}

		public string Encryption
		{
			get { return string.Empty; }
		}
	}
}
