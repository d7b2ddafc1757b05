using System;
using System.Windows.Forms;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Shows the wait cursor until disposed, then restores the previous cursor:
    /// using (new WaitCursorBlock()) { ... }
    /// </summary>
    public class WaitCursorBlock : IDisposable
    {
        private readonly Cursor m_OldCursor;

        public WaitCursorBlock()
        {
            m_OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_OldCursor;
        }
    }
}
