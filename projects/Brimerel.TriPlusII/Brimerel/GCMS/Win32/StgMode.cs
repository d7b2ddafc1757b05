using System;

namespace Brimerel.GCMS.Win32
{
	/// <summary>
	/// The STGM flags: the access and sharing mode of a storage or stream, and whether it is created.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380337(v=VS.85).aspx"/>
	/// </summary>
	[Flags]
	public enum StgMode
	{
		/// <summary>
		/// Write access.
		/// </summary>
		Write = 0x1,
		/// <summary>
		/// Read and write access.
		/// </summary>
		ReadWrite = 0x2,
		/// <summary>
		/// Other openers get no access.
		/// </summary>
		ShareExclusive = 0x10,
		/// <summary>
		/// An existing element of that name is replaced by a new one.
		/// </summary>
		Create = 0x1000
	}
}
