using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Brimerel.GCMS.Win32
{
	/// <summary>
	/// The IStream interface allows access to byte arrays. You can use IStream anytime you need to access a
	/// large amount of data. IStream implements a sequential access model for reading and writing to a byte array.
	/// Each time a read is performed, data is read from the current seek pointer which defaults to 0, and the
	/// seek pointer is incremented by the amount of bytes read.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380034(v=VS.85).aspx"/>
	/// </summary>
	[ComImport,
	Guid("0000000c-0000-0000-c000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStream
	{
		/// <summary>
		/// Reads a specified number of bytes from the stream object into memory starting at the current seek pointer.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380011(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="pv">A pointer to the buffer which the stream data is read into.</param>
		/// <param name="cb">The number of bytes of data to read from the stream object.</param>
		int Read([In, Out] ArrayWithOffset pv, int cb);
		/// <summary>
		/// The Write method writes a specified number of bytes into the stream object starting at the current
		/// seek pointer.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380032(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="pv">Pointer to the buffer containing the data to be written.</param>
		/// <param name="cb">The number of bytes to be written to the stream.</param>
		int Write([In, Out] ArrayWithOffset pv, int cb);
		/// <summary>
		/// Changes the seek pointer to a new location. The new location is relative to either the beginning of
		/// the stream, the end of the stream, or the current seek pointer.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380014(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="dlibMove">The displacement to be added to the location indicated by the dwOrigin parameter.
		/// If dwOrigin is STREAM_SEEK_SET, this is interpreted as an unsigned value rather than a signed value.</param>
		/// <param name="dwOrigin">The origin for the displacement specified in dlibMove.</param>
		long Seek(long dlibMove, StreamSeek dwOrigin);
		/// <summary>
		/// Changes the size of the stream object.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380001(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="libNewSize">The new size in bytes of the stream object.</param>
		void SetSize(long libNewSize);
		/// <summary>
		/// Copies a specified number of bytes from the current seek pointer in the stream to the current seek
		/// pointer in another stream. If cb is specified as zero, the function copies all the bytes from the
		/// current location to the end of the stream.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380004(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="pstm">A pointer to the destination stream.</param>
		/// <param name="cb">The number of bytes to copy from the source stream.</param>
		/// <param name="pcbRead">A greater than zero value that indicates how many bytes were actually read from the source stream.</param>
		long CopyTo(IStream pstm, long cb, out long pcbRead);
		/// <summary>
		/// Ensures that any changes made to a stream object that is open in transacted mode are reflected in the
		/// parent storage. If the stream object is open in direct mode, IStream.Commit has no effect other than flushing all
		/// memory buffers to the next-level storage object.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380002(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="grfCommitFlags">Control how the changes for the stream object are committed.</param>
		void Commit(StgCommit grfCommitFlags);
		/// <summary>
		/// Discards all changes that have been made to a transacted stream since the last IStream::Commit call.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380012(v=VS.85).aspx"/>
		/// </summary>
		void Revert();
		/// <summary>
		/// Restricts access to a specified range of bytes in the stream. Supporting this functionality is optional since
		/// some file systems do not provide it.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380008(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="libOffset">The byte offset for the beginning of the range.</param>
		/// <param name="cb">The length of the range, in bytes, to restrict.</param>
		/// <param name="dwLockType">The requested restrictions on accessing the range.</param>
		void LockRegion(long libOffset, long cb, LockType dwLockType);
		/// <summary>
		/// Removes the access restriction on a range of bytes previously restricted with IStream::LockRegion.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380031(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="libOffset">The byte offset for the beginning of the range.</param>
		/// <param name="cb">The length, in bytes, of the range to restrict.</param>
		/// <param name="dwLockType">The access restrictions previously placed on the range.</param>
		void UnlockRegion(long libOffset, long cb, LockType dwLockType);
		/// <summary>
		/// Contains specific information about the current open.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380020(v=VS.85).aspx"/>
		/// </summary>
		/// <param name="pstatstg">A pointer to a STATSTG structure where this method places information about this open object.</param>
		/// <param name="grfStatFlag">Values taken from the STATFLAG enumeration, indicating that this method does not return some of
		/// the fields in the STATSTG structure, thus saving a memory allocation operation.</param>
		void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, StatFlag grfStatFlag);
		/// <summary>
		/// Creates a new stream object that references the same bytes as the original stream
		/// but provides a separate seek pointer to those bytes.
		/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa379215(v=VS.85).aspx"/>
		/// </summary>
		IStream Clone();
	}

	/// <summary>
	/// Specifies the type of restrictions to be placed on other callers accessing a locked range.
	/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa380015(v=VS.85).aspx"/>
	/// </summary>
	[Flags]
	public enum LockType
	{
		/// <summary>
		/// The range can be read by others but written only by the owner of the lock.
		/// </summary>
		Write = 0x1,
		/// <summary>
		/// Reading and writing the range is prohibited except for the owner of the lock.
		/// </summary>
		Exclusive = 0x2,
		/// <summary>
		/// Only one lock of this type may be held on the range.
		/// </summary>
		OnlyOnce = 0x4
	}
}
