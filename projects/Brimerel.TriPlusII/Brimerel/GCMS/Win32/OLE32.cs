using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
	/// <summary>
	/// Wraps some of the OLE32 APIs for the use in C#.
	/// </summary>
	public static class OLE32
	{
		/// <summary>
		/// Creates and opens a new compound file object.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa379086(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="pwcsName">A pointer to a zero-terminating string containing the full path to the new file to be created.</param>
		/// <param name="grfMode">A combination of values from STGM identifying the level of access that is requested for the new storage object.</param>
		/// <param name="reserved">Reserved for future use, must be zero.</param>
		/// <returns>Returns S_OK on success.</returns>
		[DllImport(DLLName, CharSet = CharSet.Unicode, PreserveSig = false, ExactSpelling = true)]
		public static extern IStorage StgCreateDocfile(string pwcsName,
			StgMode grfMode, uint reserved);

		/// <summary>
		/// Opens an existing root storage object in a compound file.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380060(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="pwcsName">A pointer to a zero-terminating string containing the full path to the existing file to be opened.</param>
		/// <param name="pstgPriority">Reserved, must be NULL.</param>
		/// <param name="grfMode">A combination of values from STGM identifying the level of access that is requested for the storage object.</param>
		/// <param name="snbExclude">Reserved, must be NULL.</param>
		/// <param name="reserved">Reserved for future use, must be zero.</param>
		/// <returns>Returns S_OK on success.</returns>
		[DllImport(DLLName, CharSet = CharSet.Unicode, PreserveSig = false, ExactSpelling = true)]
		public static extern IStorage StgOpenStorage(string pwcsName, IntPtr pstgPriority, StgMode grfMode,
			IntPtr snbExclude, uint reserved);

		/// <summary>
		/// The storage calls in this class bind here. Because PreserveSig is false, a failing
		/// HRESULT from these calls is raised as an exception rather than returned.
		/// </summary>
		private const string DLLName = "ole32.dll";
	}

	/// <summary>
	/// The options commitFlags provides for mandatory or optional file improvements,
	/// and whether the changes are written to disk or to the underlying storage object.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380987(v=VS.85).aspx"/>
	/// </summary>
	[Flags]
	public enum StgCommit
	{
		/// <summary>
		/// Commits without any of the extra behaviors below.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Allows new data to overwrite the old data, reducing space requirements.
		/// </summary>
		Overwrite = 1,
		/// <summary>
		/// Commit fails if the storage was changed by another opener since this one last read it.
		/// </summary>
		OnlyIfCurrent = 2,
		/// <summary>
		/// Writes only to the disk cache, without flushing through to disk.
		/// </summary>
		DangerouslyCommitMerelyToDiskCache = 4,
		/// <summary>
		/// Consolidates the file on commit to reclaim space.
		/// </summary>
		Consolidate = 8
	}

	/// <summary>
	/// The final destination of the elements that are disassociated from the parent storage object.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380021(v=VS.85).aspx"/>
	/// </summary>
	public enum StgMove
	{
		/// <summary>
		/// Moves the storage element from its (source) parent storage object to the specified IStorage object.
		/// </summary>
		Move = 0,
		/// <summary>
		/// Does a shallow copy of the storage element to the destination storage object.
		/// </summary>
		Copy = 1,
	}

	/// <summary>
	/// The type of an item in compound file storage.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380356(v=VS.85).aspx"/>
	/// </summary>
	public enum StgType
	{
		/// <summary>
		/// Storage (folder-like) element.
		/// </summary>
		Storage = 1,
		/// <summary>
		/// Stream (data) element.
		/// </summary>
		Stream = 2,
		/// <summary>
		/// Byte-array object.
		/// </summary>
		LockBytes = 3,
		/// <summary>
		/// Property storage.
		/// </summary>
		Property = 4
	}

	/// <summary>
	/// Determines the file pointer location in IStream.Seek.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380875(v=VS.85).aspx"/>
	/// </summary>
	[Flags]
	public enum StreamSeek
	{
		/// <summary>
		/// The seek pointer or file pointer is set to libMove, an absolute offset.
		/// </summary>
		Set = 0,
		/// <summary>
		/// The seek pointer or file pointer is set to its current location plus libMove. libMove can be signed and
		/// can move the file seek pointer backward if it is negative.
		/// </summary>
		Current = 1,
		/// <summary>
		/// The seek pointer or file pointer is set to the current end-of-stream location plus libMove. libMove can be
		/// signed and can move the file seek pointer backward if it is negative.
		/// </summary>
		End = 2
	}

	/// <summary>
	/// The STATFLAG enumerated type is used for values that are different masks.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380356(v=VS.85).aspx"/>
	/// </summary>
	[Flags]
	public enum StatFlag
	{
		/// <summary>
		/// Returns the element name in STATSTG; the caller then owns that string.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Omits the name, which saves an allocation.
		/// </summary>
		NoName = 1
	}
}
