namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.StorageLocationDeclaration" /> node
    /// of the abstract syntax tree.
    /// </summary>
    internal abstract class StorageLocationDeclaration : Declaration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageLocationDeclaration" />
        /// class.
        /// </summary>
        /// <param name="name">Name of the declared storage location.</param>
        /// <param name="typeDenoter">The datatype of the storage location.</param>
        /// <param name="isConstantValue">A value indicating whether the value is
        ///     constant or not.</param>
        /// <param name="isReadOnly">A value indicating whether the value can be
        ///     updated or not.</param>
        /// <param name="declarationTypeName">Denotes the kind of declaration
        ///     (e.g. variable, constant).</param>
        /// <param name="bounds">The source code bounds spanning the storage
        /// declaration.</param>
        protected StorageLocationDeclaration(Identifier name, TypeDenoter typeDenoter, bool isConstantValue, bool isReadOnly,
            string declarationTypeName, SourceBounds bounds)
            : base(typeDenoter, isConstantValue, isReadOnly, declarationTypeName, bounds)
        {
            // The name is kept here, while type, constancy and read-only state are held by the
            // base declaration.
            this.Name = name;
            return;
        }

        /// <summary>
        /// Gets the name of the declared storage location.
        /// </summary>
        /// <value> The name of the declared storage location.</value>
        public Identifier Name { get; private set; }

        /// <summary>
        /// Not set by the constructor; these properties remain null until assigned after
        /// construction.
        /// </summary>
        public string QualifiedName { get; set; }

        public string DataType { get; set; }

        public IScriptParameterDescription Description { get; set; }

        /// <summary>
        /// Determines whether this instance is numeric type].
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is numeric type]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNumericType()
        {
            // These three checks read TypeDenoter.DataType, so they need a non-null TypeDenoter.
            return Type.IsNumericType(this.TypeDenoter.DataType);
        }

        /// <summary>
        /// Determines whether [is simple type].
        /// </summary>
        /// <returns>
        ///  <c>true</c> if [is simple type]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSimpleType()
        {
            return Type.IsSimpleType(this.TypeDenoter.DataType);
        }

        /// <summary>
        /// Determines whether [is quantity type] [the specified type name].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is quantity type] [the specified type name]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsQuantityType()
        {
            return Type.IsQuantityType(this.TypeDenoter.DataType);
        }
    }
}
