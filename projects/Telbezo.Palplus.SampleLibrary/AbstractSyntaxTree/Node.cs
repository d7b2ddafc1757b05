namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
  using System;
  using System.Globalization;

  using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
  using Telbezo.Palplus.SampleLibrary.Visitors;

  /// <summary>
    ///     Abstract base class of all AST nodes. All nodes are visitable and they contain their source position.
    /// </summary>
    internal abstract class Node : INode, IDisposable
    {
        #region Status values
        /// <summary>
        /// Subclasses set this flag in their Dispose override so that repeated disposal does
        /// nothing. The base class never sets it.
        /// </summary>
        protected bool isDisposed;
        #endregion

        #region Abstract methods
        /// <summary>
        ///     Accepts a visitor interface. Each node acts as <i>Accept</i> interface.
        /// </summary>
        /// <param name="visitor">
        ///     Visitor object.
        /// </param>
        /// <returns>
        ///     Any type of data.
        /// </returns>
        public abstract object Visit(IVisitor visitor, object argument);
        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets the source position of this node.
        /// </summary>
        /// <value>
        ///     Source position information.
        /// </value>
        public SourceBounds Bounds { get; set; }

        /// <summary>
        /// Initialised to an empty string rather than null in the constructor.
        /// </summary>
        public virtual string String { get; set; }
        #endregion

        #region CommonConstants
        /// <summary>
        /// All nodes share the invariant culture, so their text output does not depend on the
        /// machine locale.
        /// </summary>
        public static readonly CultureInfo culture = CultureInfo.InvariantCulture;
        #endregion

        #region Constructors
        /// <summary>
        ///     Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="sourceBounds">
        ///     Source bound for the node.
        /// </param>
        protected Node(SourceBounds sourceBounds)
        {
            Bounds = sourceBounds;
            String = string.Empty;
        }
        #endregion

        #region Dispose implementation
        public void Dispose()
        {
            // Passing true lets overrides release their owned child nodes. The base implementation
            // releases nothing.
            Dispose(true);
            // Suppress garbage collector to call destructor.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Implementation of the IDisposable interface. Does the needed mapping to the protected dispose implementation.
        /// </summary>
        /// <param name="disposing">
        ///     Indicates if the Dispose is called by a user method or the destructor.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {

        }
        #endregion
    }
}
