/*
 * Abstract base for typed expression nodes. Each node starts with a data-type name, a constant
 * flag, a null Value and an empty list of global variable names. IsNumeric and IsQuantity defer to
 * Type's checks on that name. ValueToString and ToString format with the invariant culture shared
 * from Node.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
  using System;
  using System.Collections.Generic;

  using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

  internal abstract class Expression : Node
    {
        public string DataType { get; set; }
        public object Value { get; set; }
        public bool IsConstantValue { get; set; }
        public List<string> GlobalVariables { get; set; }

        protected Expression(string dataType, bool isConstantValue, SourceBounds sourceBounds): base(sourceBounds)
        {
            DataType = dataType;
            IsConstantValue = isConstantValue;
            Value = null;
            GlobalVariables = new List<string>();
        }

        public bool IsNumeric()
        {
            return Type.IsNumericType(DataType);
        }

        public bool IsQuantity()
        {
            return Type.IsQuantityType(DataType);
        }

        /// <summary>
        ///     Returns the value as a string.
        /// </summary>
        /// <returns>
        ///     Value as string.
        /// </returns>
        public string ValueToString()
        {
            // A null Value gives the text none here, while ToString prints null instead.
            if (this.Value == null)
                return "none";

            if (this.DataType == "String")
                return string.Format(Node.culture, "{0}", this.Value);

            if (this.DataType == "Enumeration" && this.Value is string)
                return string.Format(Node.culture, "{0}", (string)this.Value);

            // Every other value goes through Convert.ToString with the invariant culture, so 1.5
            // prints as 1.5 on any machine locale.
            return Convert.ToString(this.Value, Node.culture);
        }

        public override string ToString()
        {
            // Doubled braces emit literal braces, so a Value of 5 on an IntegerLiteralExpression
            // prints as 5 {IntegerLiteralExpression}.
            return string.Format(Node.culture, "{0} {{{1}}}", Value == null ? "null" : Value.ToString(), GetType().Name);
        }
    }
}
