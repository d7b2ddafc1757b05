/*
 * A scheduler directive written as a dotted identifier path. Like ObjectLiteralExpression, it
 * normalizes null, a single identifier or an identifier list in the constructor, but it is typed
 * polymorphic, is not constant, and String uses the 'scheduler.' prefix. Equality is by value: two
 * instances are equal when their String text and all four source-bounds coordinates match. The ==
 * and != operators follow the same rule, so two identical paths at different source positions are
 * not equal.
 */
using System.Collections.Generic;
using System.Text;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    sealed class SchedulerDirectiveLiteralExpression : LiteralExpression
    {
        public List<Identifier> Literal { get; private set; }

        public SchedulerDirectiveLiteralExpression(Node elementOrList, SourceBounds bounds)
            : base(DataTypes.Polymorphic, false, bounds)
        {            
            if (elementOrList == null)
            {
                Literal = null;
            }
            else if (elementOrList is Identifier)
            {
                Literal = new List<Identifier>() { (Identifier)elementOrList };
            }
            else
            {
                Literal = ((ListNode<Identifier>)elementOrList).List;
            }
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSchedulerDirectiveLiteralExpression(this, argument);
        }

        public override string String
        {
            get
            {
                if (Literal == null)
                {
                    // A missing path gives an empty string with no prefix.
                    return "";
                }

                // E.g. the list [inject, delay] gives 'scheduler.inject.delay'.
                var optionName = new StringBuilder("scheduler.");
                for (int i = 0; i < Literal.Count; i++)
                {
                    optionName.Append(Literal[i].String);

                    if (i < Literal.Count - 1)
                    {
                        optionName.Append(".");
                    }
                }

                return optionName.ToString();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // An object of another type becomes null through 'as', and the typed overload then
            // returns false.
            return Equals(obj as SchedulerDirectiveLiteralExpression);
        }

        public bool Equals(SchedulerDirectiveLiteralExpression expression)
        {
            // The cast selects the overloaded ==. A null expression is caught there by the
            // reference check, so Equals is never called recursively.
            if (expression == (SchedulerDirectiveLiteralExpression)null)
            {
                return false;
            }

            // Requires the same text at the same source position; a matching path at another
            // location compares unequal.
            return expression.String == String 
                && expression.Bounds.StartLine == Bounds.StartLine 
                && expression.Bounds.StartColumn == Bounds.StartColumn
                && expression.Bounds.EndLine == Bounds.EndLine 
                && expression.Bounds.EndColumn == Bounds.EndColumn;
        }

        public static bool operator ==(SchedulerDirectiveLiteralExpression a, SchedulerDirectiveLiteralExpression b)
        {            
            // The same reference, including two nulls, counts as equal.
            if ((object) a == (object) b)
            {
                return true;
            }

            // When exactly one side is null the result is unequal, so Equals is never called on
            // null.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(SchedulerDirectiveLiteralExpression a, SchedulerDirectiveLiteralExpression b)
        {
            return !(a == b);
        }
    }
}
