/*
 * Abstract base for named declaration nodes. The type denoter, constant and read-only flags and
 * display name are fixed at construction. Value, IsDuplicated and IsConsistent stay writable so
 * they can be set after construction.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    abstract class Declaration : Node
    {
        /// <summary>
        /// true = declaration is duplicate
        /// </summary>
        public bool IsDuplicated { get; set; }
        public TypeDenoter TypeDenoter { get; private set; }
        /// <summary>
        /// Settable at any time; the one-argument TypeDeclaration constructor stores the
        /// declaration itself here.
        /// </summary>
        public object Value { get; set; }
        public bool IsConstantValue { get; private set; }
        public bool IsReadOnly { get; private set; }
        public string DeclarationTypeName { get; private set; }
        /// <summary>
        /// true = declaration is consistent
        /// </summary>
        public bool IsConsistent { get; set; }

        protected Declaration(TypeDenoter typeDenoter, bool isConstantValue, bool isReadOnly, string declarationTypeName,
                              SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            // Starts explicitly as not duplicated; IsConsistent is left at its default of false.
            IsDuplicated = false;
            TypeDenoter = typeDenoter;
            IsConstantValue = isConstantValue;
            IsReadOnly = isReadOnly;
            DeclarationTypeName = declarationTypeName;            
        }
    }
}
