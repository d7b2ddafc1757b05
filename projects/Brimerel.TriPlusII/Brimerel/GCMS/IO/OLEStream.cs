/*
 * Adapts a COM IStream to System.IO.Stream so storage streams can be used with ordinary .NET
 * readers and writers. A stream comes from a raw interface pointer, from an IStream, or from
 * creating or opening a named stream inside an IStorage or OLEStorage. Every operation checks for
 * disposal first, and disposal is marked by the stream field becoming null. Read, Write, Seek,
 * SetLength and Flush wrap COM failures in IOException, while the Stat- and Seek-based properties
 * let them propagate unchanged. Read and write capability is read back from the stream's own
 * access mode through Stat rather than stored.
 */
namespace Brimerel.GCMS.IO
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using Brimerel.GCMS.Win32;

    public class OLEStream : Stream
    {
        private Brimerel.GCMS.Win32.IStream m_stream;

        /// <summary>
        /// The as cast yields null when the pointer does not expose IStream, and that null is only
        /// caught by the Debug.Assert in debug builds.
        /// </summary>
        public OLEStream(IntPtr stream) : this(Marshal.GetObjectForIUnknown(stream) as Brimerel.GCMS.Win32.IStream)
        {
        }

        public OLEStream(Brimerel.GCMS.Win32.IStream stream)
        {
            Debug.Assert(stream != null);
            this.m_stream = stream;
        }

        public OLEStream(OLEStorage storage, string streamName, Brimerel.GCMS.Win32.StgMode mode) : this(storage.Storage, streamName, mode)
        {
        }

        public OLEStream(IStorage storage, string streamName, Brimerel.GCMS.Win32.StgMode mode)
        {
            Debug.Assert(storage != null);
            // When the Create flag is set the named stream is created inside the storage;
            // otherwise an existing stream of that name is opened.
            if ((mode & Brimerel.GCMS.Win32.StgMode.Create) != 0)
            {
                this.m_stream = storage.CreateStream(streamName, mode, 0, 0);
            }
            else
            {
                this.m_stream = storage.OpenStream(streamName, IntPtr.Zero, mode, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Pending changes are committed before the reference is released; if Flush throws, the
            // reference is kept and the stream still counts as open.
            if (disposing && !this.IsDisposed)
            {
                this.Flush();
                Marshal.ReleaseComObject(this.m_stream);
                this.m_stream = null;
            }
            base.Dispose(disposing);
        }

        public override void Flush()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("OLEStream");
            }
            // Read-only streams skip Commit entirely, so Flush on them only checks disposal.
            if (this.CanWrite)
            {
                try
                {
                    this.m_stream.Commit(Brimerel.GCMS.Win32.StgCommit.Default);
                }
                catch (Exception exception)
                {
                    throw new IOException("Error flushing OLE stream.", exception);
                }
            }
        }

        /// <summary>
        /// Argument checks run before the disposal check, so bad arguments on a disposed stream
        /// raise argument exceptions.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if ((offset + count) > buffer.Length)
            {
                throw new ArgumentException();
            }
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("OLEStream");
            }
            int num = 0;
            try
            {
                // ArrayWithOffset lets the native Read fill buffer starting at offset; the
                // returned count can fall below count near the end of the stream.
                num = this.m_stream.Read(new ArrayWithOffset(buffer, offset), count);
            }
            catch (Exception exception)
            {
                throw new IOException("Error reading from OLE stream.", exception);
            }
            return num;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            Debug.Assert(Enum.IsDefined(typeof(SeekOrigin), origin));
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("OLEStream");
            }
            // StreamSeek.Set is the fallback origin, so an undefined SeekOrigin value seeks from
            // the start in release builds.
            Brimerel.GCMS.Win32.StreamSeek set = Brimerel.GCMS.Win32.StreamSeek.Set;
            switch (origin)
            {
                case SeekOrigin.Begin:
                    set = Brimerel.GCMS.Win32.StreamSeek.Set;
                    break;

                case SeekOrigin.Current:
                    set = Brimerel.GCMS.Win32.StreamSeek.Current;
                    break;

                case SeekOrigin.End:
                    set = Brimerel.GCMS.Win32.StreamSeek.End;
                    break;
            }
            try
            {
                // The COM Seek returns the new absolute position, which becomes the Stream.Seek
                // result.
                return this.m_stream.Seek(offset, set);
            }
            catch (Exception exception)
            {
                throw new IOException("Error seeking in OLE stream.", exception);
            }
        }

        public override void SetLength(long value)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("OLEStream");
            }
            try
            {
                this.m_stream.SetSize(value);
            }
            catch (Exception exception)
            {
                throw new IOException("Error setting OLE stream size.", exception);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if ((offset + count) > buffer.Length)
            {
                throw new ArgumentException();
            }
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("OLEStream");
            }
            // A zero count skips the COM call altogether.
            if (count > 0)
            {
                int num = 0;
                try
                {
                    num = this.m_stream.Write(new ArrayWithOffset(buffer, offset), count);
                }
                catch (Exception exception)
                {
                    throw new IOException("Error writing to OLE stream.", exception);
                }
                // A partial write is treated as a failure: for example, writing 100 bytes when the
                // native call reports 60 throws an IOException.
                if (num != count)
                {
                    throw new IOException("Error writing to OLE stream.");
                }
            }
        }

        public override bool CanRead
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("OLEStream");
                }
                System.Runtime.InteropServices.ComTypes.STATSTG structure;
                this.m_stream.Stat(out structure, Brimerel.GCMS.Win32.StatFlag.NoName);
                // The low two bits of grfMode hold the STGM access mode, where 0 is read-only;
                // readability is granted for read-only or ReadWrite streams, so a write-only
                // stream reports false.
                Brimerel.GCMS.Win32.StgMode mode = (Brimerel.GCMS.Win32.StgMode) (structure.grfMode & 3);
                return (((int) mode == 0) || (mode == Brimerel.GCMS.Win32.StgMode.ReadWrite));
            }
        }

        public override bool CanSeek
        {
            get
            {
                // Reported true without consulting the stream or checking disposal.
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("OLEStream");
                }
                System.Runtime.InteropServices.ComTypes.STATSTG structure;
                this.m_stream.Stat(out structure, Brimerel.GCMS.Win32.StatFlag.NoName);
                Brimerel.GCMS.Win32.StgMode mode = (Brimerel.GCMS.Win32.StgMode) (structure.grfMode & 3);
                return ((mode == Brimerel.GCMS.Win32.StgMode.Write) || (mode == Brimerel.GCMS.Win32.StgMode.ReadWrite));
            }
        }

        /// <summary>
        /// Exposes the underlying interface without transferring ownership; disposing this wrapper
        /// releases it, after which the returned reference must not be used.
        /// </summary>
        public Brimerel.GCMS.Win32.IStream BaseStream
        {
            get
            {
                return this.m_stream;
            }
        }

        public bool IsDisposed
        {
            get
            {
                return (this.m_stream == null);
            }
        }

        public override long Length
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("OLEStream");
                }
                System.Runtime.InteropServices.ComTypes.STATSTG structure;
                this.m_stream.Stat(out structure, Brimerel.GCMS.Win32.StatFlag.NoName);
                // Length comes from the size field of a Stat call made without fetching the name.
                return structure.cbSize;
            }
        }

        public override long Position
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("OLEStream");
                }
                // Seeking zero bytes from the current position returns the position without moving
                // it.
                return this.m_stream.Seek(0L, Brimerel.GCMS.Win32.StreamSeek.Current);
            }
            set
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("OLEStream");
                }
                // The new position returned by Seek is discarded.
                this.m_stream.Seek(value, Brimerel.GCMS.Win32.StreamSeek.Set);
            }
        }
    }
}
