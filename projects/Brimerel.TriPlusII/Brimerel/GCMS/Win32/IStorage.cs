using System;
using System.Runtime.InteropServices;

namespace Brimerel.GCMS.Win32
{
	/// <summary>
	/// The IStorage interface of a structured storage (compound file): storages hold streams and other
	/// storages. Only the first four methods of the COM interface are declared (in their vtable order);
	/// each returns the child it creates or opens and throws on a failing HRESULT.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380015(v=VS.85).aspx"/>
	/// </summary>
	[ComImport,
	Guid("0000000b-0000-0000-c000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStorage
	{
		/// <summary>
		/// Creates and opens a stream object with the specified name contained in this storage object.
		/// </summary>
		IStream CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, StgMode grfMode, int reserved1, int reserved2);
		/// <summary>
		/// Opens an existing stream object within this storage object.
		/// </summary>
		IStream OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, StgMode grfMode, int reserved2);
		/// <summary>
		/// Creates and opens a new storage object nested within this storage object.
		/// </summary>
		IStorage CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, StgMode grfMode, int reserved1, int reserved2);
		/// <summary>
		/// Opens an existing storage object with the specified name.
		/// </summary>
		IStorage OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, StgMode grfMode, IntPtr snbExclude, int reserved);
	}
}
