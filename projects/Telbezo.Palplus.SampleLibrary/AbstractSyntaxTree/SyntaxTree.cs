/*
 * Owns the root node of the tree and disposes it through the standard dispose pattern.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    public class SyntaxTree : ISyntaxTree, IDisposable
    {
        private bool isDisposed;

        public INode Root { get; internal set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            // The root is disposed once and then cleared; a second Dispose finds isDisposed
            // already set and does nothing.
            if (disposing && Root != null)
            {
                Root.Dispose();
                Root = null;
            }

            isDisposed = true;
        }
    }
}
