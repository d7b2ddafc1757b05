namespace Brimerel.GCMS.IO
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    public class ObfuscatedStream : Stream
    {
        private Stream m_stream;
        private ICryptoTransform m_transform;

        public ObfuscatedStream(Stream stream, ObfuscatedStreamMode mode, string key, bool compress)
        {
            // A null or empty key disables encryption and the caller's stream is used directly,
            // though compression may still be layered on.
            if (string.IsNullOrEmpty(key))
            {
                this.m_stream = stream;
                this.m_transform = null;
            }
            else
            {
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                PasswordDeriveBytes bytes = new PasswordDeriveBytes(key, null);
                // Key and IV come from one derived byte sequence taken in this order, key first,
                // so a reader must derive them the same way to recover the data; with
                // RijndaelManaged defaults that is 32 key bytes followed by 16 IV bytes.
                rijndaelManaged.Key = bytes.GetBytes(rijndaelManaged.Key.Length);
                rijndaelManaged.IV = bytes.GetBytes(rijndaelManaged.IV.Length);
                // Any mode other than Read is treated as write.
                if (mode == ObfuscatedStreamMode.Read)
                {
                    this.m_transform = rijndaelManaged.CreateDecryptor();
                    this.m_stream = new CryptoStream(stream, this.m_transform, CryptoStreamMode.Read);
                }
                else
                {
                    this.m_transform = rijndaelManaged.CreateEncryptor();
                    this.m_stream = new CryptoStream(stream, this.m_transform, CryptoStreamMode.Write);
                }
            }
            if (compress)
            {
                this.m_stream = new GZipStream(this.m_stream, (mode == ObfuscatedStreamMode.Read) ? CompressionMode.Decompress : CompressionMode.Compress);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !this.IsDisposed)
            {
                // Disposing the outermost layer closes the whole chain, including the caller's
                // stream; with encryption this is also when the final padded block is written, so
                // output is incomplete until Dispose.
                this.m_stream.Dispose();
                this.m_stream = null;
                if (this.m_transform != null)
                {
                    this.m_transform.Dispose();
                    this.m_transform = null;
                }
            }
            base.Dispose(disposing);
        }

        public override void Flush()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            // Flush only pushes data through the layers; it does not complete the encrypted or
            // compressed output.
            this.m_stream.Flush();
        }

        public static bool IsObfuscatedXMLStream(Stream stream)
        {
            // Five bytes are exactly the length of "<?xml".
            byte[] buffer = new byte[5];
            if (stream.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new XmlException("No contents in document.");
            }
            // The stream is read from its current position but always rewound to zero, so it must
            // be seekable and should start at position zero for the check to match what is
            // rewound.
            stream.Seek(0L, SeekOrigin.Begin);
            StringBuilder builder = new StringBuilder(buffer.Length);
            foreach (byte num in buffer)
            {
                builder.Append((char) num);
            }
            // Each byte is widened to a char and compared with "<?xml"; a stream beginning with
            // those five ASCII characters returns false, and anything else returns true.
            return (builder.ToString() != "<?xml");
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            return this.m_stream.Read(buffer, offset, count);
        }

        public override int ReadByte()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            return this.m_stream.ReadByte();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            // CryptoStream and GZipStream cannot seek, so Seek, SetLength, Length and Position
            // throw NotSupportedException whenever either layer is present; they only work in the
            // pass-through case.
            return this.m_stream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            this.m_stream.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            this.m_stream.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("EncryptedFileStream");
            }
            this.m_stream.WriteByte(value);
        }

        public override bool CanRead
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("EncryptedFileStream");
                }
                return this.m_stream.CanRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("EncryptedFileStream");
                }
                return this.m_stream.CanSeek;
            }
        }

        public override bool CanWrite
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("EncryptedFileStream");
                }
                return this.m_stream.CanWrite;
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
                    throw new ObjectDisposedException("EncryptedFileStream");
                }
                return this.m_stream.Length;
            }
        }

        public override long Position
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("EncryptedFileStream");
                }
                return this.m_stream.Position;
            }
            set
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("EncryptedFileStream");
                }
                this.m_stream.Position = value;
            }
        }
    }
}
