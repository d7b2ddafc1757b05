/*
 * Wraps a COM structured-storage IStorage, either adopting an existing interface or opening a
 * compound file through StgOpenStorage, and releases the COM reference on Dispose.
 */
namespace Brimerel.GCMS.IO
{
    using System;
    using System.Runtime.InteropServices;
    using Brimerel.GCMS.Win32;

    public class OLEStorage : IDisposable
    {
        private IStorage m_storage;

        public OLEStorage(IStorage storage)
        {
            this.m_storage = storage;
        }

        public OLEStorage(string fileName, StgMode mode)
        {
            this.m_storage = Brimerel.GCMS.Win32.OLE32.StgOpenStorage(fileName, IntPtr.Zero, mode, IntPtr.Zero, 0);
        }

        public void Dispose()
        {
            if (this.m_storage != null)
            {
                Marshal.ReleaseComObject(this.m_storage);
                // Clearing the field makes a second Dispose a no-op.
                this.m_storage = null;
            }
        }

        public OLEStorage OpenStorage(string storageName, StgMode mode)
        {
            // The child gets its own wrapper holding its own reference, so it must be disposed
            // separately from this one.
            IStorage storage = this.m_storage.OpenStorage(storageName, null, mode, IntPtr.Zero, 0);
            return new OLEStorage(storage);
        }

        public IStorage Storage
        {
            get
            {
                return this.m_storage;
            }
        }
    }
}
