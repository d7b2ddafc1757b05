namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;
    using System.Globalization;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.FormalParameterDeclaration" /> node
    /// of the
    /// abstract syntax tree.
    /// <para>States that this node will contain values about a single
    /// parameter specification of a procedure. It inherently includes the
    /// specification of the
    /// <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.TypeDenoter" />,
    /// <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Range" /> and
    /// <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Set" />, which restricts the value of data-flows
    /// that can be used at particular server parameters. Denoter of storage
    /// location type"formal parameter"in eBNF specification.</para>
    /// </summary>
    internal class FormalParameterDeclaration : StorageLocationDeclaration
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="FormalParameterDeclaration" />
        ///     class.
        /// </summary>
        /// <param name="name">Name of the formal parameter.</param>
        /// <param name="typeDenoter">The type of the formal parameter.</param>
        /// <param name="optionalSubset"> Range or set of the formal parameter
        /// (Quantity, Variable, Record).</param>
        /// <param name="optionalInitilizer">An optional initilizer.</param>
        /// <param name="bounds">The node to source within source code.</param>
        public FormalParameterDeclaration(Identifier name, TypeDenoter typeDenoter,
                                                Subset optionalSubset,
                                                Expression optionalInitilizer, SourceBounds bounds)
                : base(name, typeDenoter, true, true, "Formal parameter", bounds)
        {
            // DataType starts as "Dummy" and keeps that value until it is assigned later.
            this.DataType = "Dummy";

            // At most one of OptionalRange and OptionalSet is ever set; with no subset both stay
            // null.
            if (optionalSubset == null)
            {
                this.OptionalRange = null;
                this.OptionalSet = null;
            }
            else if (optionalSubset is Range)
            {
                this.OptionalRange = (Range)optionalSubset;
                this.OptionalSet = null;
            }
            else
            {
                this.OptionalRange = null;
                this.OptionalSet = (Set)optionalSubset;
            }

            this.OptionalInitializer = optionalInitilizer;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is mandatory.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is mandatory; otherwise, <c>false</c>.
        /// </value>
        public bool IsMandatory => this.OptionalInitializer == null;

        /// <summary>
        /// Define the type of the parameter as a subrange (Quantity, Variable, Record).
        /// </summary>
        /// <returns>The optional definition of the parameter as a subrange, or null of not defined.</returns>
        public Range OptionalRange { get; private set; }

        /// <summary>
        /// Define the type of the parameter as a subset (Set).
        /// </summary>
        /// <returns> The optional definition of the parameter as a subset, or null of not defined.</returns>
        public Set OptionalSet { get; private set; }

        /// <summary>
        /// The optional initilizer
        /// </summary>
        /// <returns> The optional definition of the parameter initilizer, or null of not defined.</returns>
        public Expression OptionalInitializer { get; private set; }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitFormalParameterDeclaration(this, argument);
        }

        /// <summary>
        /// Needs both a range and an initializer; calling it without either throws.
        /// </summary>
        public bool IsInitializerValueInRange()
        {
            // The range bounds must already be evaluated into LowValue and HighValue.
            return this.OptionalRange.IsInRange(this.OptionalInitializer.Value);
        }

        public bool IsInitializerValueInSet()
        {
            // Needs a set and an initializer; the initializer is matched by name or by value
            // depending on its data type.
            return this.OptionalSet.Contains(this.OptionalInitializer);
        }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0} '{1}'", DeclarationTypeName, Name);
        }
    }
}
