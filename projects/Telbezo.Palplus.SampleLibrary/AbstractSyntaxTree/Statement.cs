/*
 * Abstract base for statement nodes. Each statement carries a list of global variable names that
 * starts empty. Dispose clears that list once, guarded by isDisposed.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System.Collections.Generic;

    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

    internal abstract class Statement : Node
    {
        public List<string> GlobalVariables { get; set; }

        protected Statement(SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            GlobalVariables = new List<string>();
        }

        /// <summary>
        /// The list is cleared only when disposing is true. isDisposed is set in both cases, so
        /// later calls return at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (GlobalVariables != null)
                {
                    GlobalVariables.Clear();
                }
            }
            this.isDisposed = true;
        }
    }
}
