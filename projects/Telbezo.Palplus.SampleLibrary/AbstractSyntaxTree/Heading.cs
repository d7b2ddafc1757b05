namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
  using System.Globalization;

  using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
  using Telbezo.Palplus.SampleLibrary.Visitors;

  internal class Heading : Node
    {
        public Identifier Identifier { get; private set; }
        public FormalParameterSection FormalParameterSection { get; private set; }

        public Heading(Identifier identifier, FormalParameterSection formalParameterSection, SourceBounds bounds): base(bounds)        {
            this.Identifier = identifier;
            this.FormalParameterSection = formalParameterSection;
        }

        public override object Visit(IVisitor visitor, object argument)        {
            return visitor.VisitHeading(this, argument);
        }

        public override string ToString()
        {
            // Only the identifier is printed, and the parameters and result are shortened to
            // "(...): ...".
            return string.Format(CultureInfo.InvariantCulture, "{0} (...): ...", this.Identifier);
        }

        #region Dispose implementation
        /// <summary>
        ///     Implementation of the IDisposable interface. Does the needed mapping to the protected dispose implementation.
        /// </summary>
        /// <param name="disposing">
        ///     Indicates if the Dispose is called by a user method or the destructor.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose returns here, so the parameter section is released only once.
            if (isDisposed)
            {
                return;
            }

            // The owned parameter section is released only on an explicit Dispose. The Identifier
            // is not disposed here.
            if (disposing)
            {
                if(this.FormalParameterSection != null)
                    this.FormalParameterSection.Dispose();
            }

            isDisposed = true;
        }
        #endregion
    }
}
