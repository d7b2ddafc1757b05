namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ParameterType" /> node of the
    /// abstract syntax tree.
    /// <para>States that this node will contain values about the type of
    /// the parameter. Furthermore, the <see cref="P:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ParameterType.TypeDenoter" />
    /// can be a mask,
    /// which is not subject to further evaluation.</para>
    /// </summary>
    internal abstract class ParameterType : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterType" />
        /// class.
        /// </summary>
        /// <param name="sourceBounds">Source code source.</param>
        protected ParameterType(SourceBounds sourceBounds) : base(sourceBounds)
        {
            // Only passes the bounds on; TypeDenoter stays null until it is assigned after
            // construction.
            return;
        }

        /// <summary>
        /// Gets the type denoter which can also be a
        /// <see cref="VoidTypeDenoter" />.
        /// </summary>
        /// <value>The type denoter may also be non-existing.</value>
        public TypeDenoter TypeDenoter { get; set; }
    }
}
