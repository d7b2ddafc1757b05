/*
 * Abstract intermediate base for numeric literals; it only forwards the data type, constant flag
 * and bounds to LiteralExpression.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    abstract class NumericLiteralExpression : LiteralExpression
    {
        protected NumericLiteralExpression(string dataType, bool isConstantValue, SourceBounds bounds)
            : base(dataType, isConstantValue, bounds)
        {
        }
    }
}
