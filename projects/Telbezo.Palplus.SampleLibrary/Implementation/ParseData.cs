namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using AbstractSyntaxTree;

    /// <summary>
    /// Contains parsed script data.
    /// </summary>
    public class ParseData : IDisposable
    {
        /// <summary>
        /// Once set, the tree getter throws on every later call.
        /// </summary>
        private bool isDisposed;
        private ISyntaxTree syntaxTree;

        /// <summary>
        /// Gets the syntax tree of the parsed script.
        /// </summary>
        /// <value>The syntax tree of the parsed script.</value>
        public ISyntaxTree SyntaxTree
        {
            get
            {
                if (isDisposed)
                {
                    // Reading the tree after disposal throws instead of returning null, so a
                    // disposed parse is not taken for an unparsed one.
                    throw new ObjectDisposedException("syntaxTree");
                }

                return syntaxTree;
            }
            internal set { syntaxTree = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this script is parsed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this is parsed; otherwise, <c>false</c>.
        /// </value>
        public bool IsParsed { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether this script is validated.
        /// </summary>
        /// <value>
        /// <c>true</c> if this script is validated; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidated { get; set; }

        #region IDisposable implementation

        /// <summary>
        /// The class has no finalizer, so SuppressFinalize has no effect here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent: a second call finds isDisposed set and does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    if (syntaxTree != null)
                    {
                        syntaxTree.Dispose();
                        // Dropping the reference stops a second Dispose of the tree from a later
                        // call.
                        syntaxTree = null;
                    }
                }

                isDisposed = true;
            }
        }

        #endregion
    }
}
