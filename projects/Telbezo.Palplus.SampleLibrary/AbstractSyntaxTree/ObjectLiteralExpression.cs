/*
 * Represents a reference to a machine object written as a dotted path of identifiers, or 'none'
 * when no path is given. The constructor normalizes null, a single identifier or an identifier
 * list into a List, and String rebuilds the dotted path with a 'pal.' prefix. Marking the literal
 * as an object parameter clears its constant flag. ObjectData and ObjectParameterDescription are
 * left unset by the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class ObjectLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// A null list stands for 'none', which IsNone checks.
        /// </summary>
        public List<Identifier> Literal { get; private set; } // list containing the identifiers forming the object path
        public bool IsNone { get { return Literal == null; } }
        
        bool isObjectParameter;
        public bool IsObjectParameter 
        {
            get
            {
                return isObjectParameter;
            }
            set
            {
                isObjectParameter = value;
                // Setting true makes IsConstantValue false and setting false makes it true again,
                // so the last assignment replaces the constructor's constant flag.
                IsConstantValue = !value; // an object that is a parameter is not constant
            }
        }
        public IMachineObjectData ObjectData { get; set; }
        public IParameterDescription ObjectParameterDescription { get; set; }

        public override string String
        {
            get
            {
                if (Literal == null)
                {
                    // 'none' is returned as is, without the 'pal.' prefix.
                    return "none";
                }

                // Builds 'pal.' plus the identifiers joined by dots, e.g. the list [valve,
                // position] gives 'pal.valve.position'.
                var optionName = new StringBuilder("pal.");
                for (int i = 0; i < Literal.Count; i++)
                {
                    optionName.Append(Literal[i].String);

                    // No dot is written after the last identifier.
                    if (i < Literal.Count - 1)
                    {
                        optionName.Append(".");
                    }
                }

                return optionName.ToString();
            }
        }

        public ObjectLiteralExpression(Node elementOrList, SourceBounds bounds)
            : base(DataTypes.Object, true, bounds)
        {
            // transform the bare Node into a clear data structure
            if (elementOrList == null) // none
            {
                Literal = null;
            }
            else if (elementOrList is Identifier) // only one identifier
            {
                Literal = new List<Identifier>() { (Identifier)elementOrList };
            }
            else // a list of identifiers has to be processed
            {
                // Uses the ListNode's own List reference. Any node that is neither null nor an
                // Identifier must be a ListNode of Identifier, or this cast throws
                // InvalidCastException.
                Literal = ((ListNode<Identifier>)elementOrList).List;
            }
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitObjectLiteralExpression(this, argument);
        }

        public List<string> ToStringList()
        {
            // Throws when Literal is null, so check IsNone first.
            return Literal.Select(identifier => identifier.String).ToList();
        }
    }
}
