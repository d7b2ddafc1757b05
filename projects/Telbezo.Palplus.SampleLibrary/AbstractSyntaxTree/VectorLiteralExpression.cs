/*
 * Vector literal made of three member literals, with data type "Vector". Each member has a value
 * property and a unit property that use the same rules. A numeric member gives its value converted
 * to double and the pool unit for the empty symbol. A quantity member gives the value and unit of
 * its Quantity. A member with a null value, or of any other kind, gives 0.0 and a null unit.
 * String joins the members' own text in parentheses.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;
    using System.Globalization;

    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    internal sealed class VectorLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// For example, a numeric member holding 2 gives 2.0. The 0.0 fallback looks the same as a
        /// literal zero, so check Member1Unit for null to tell them apart.
        /// </summary>
        public double Member1Value
        {
            get
            {
                if (Member1LiteralExpression.Value != null)
                {
                    if (Member1LiteralExpression is NumericLiteralExpression)
                    {
                        return Convert.ToDouble(Member1LiteralExpression.Value);
                    }

                    if (Member1LiteralExpression is QuantityLiteralExpression)
                    {
                        return ((Quantity)Member1LiteralExpression.Value).ValueUnit;
                    }
                }

                return 0.0;
            }
        }

        /// <summary>
        /// Null means the value is missing or the literal kind is not supported. Unitless numbers
        /// get the pool's empty-symbol unit, not null.
        /// </summary>
        public Unit Member1Unit
        {
            get
            {
                if (Member1LiteralExpression.Value != null)
                {
                    if (Member1LiteralExpression is NumericLiteralExpression)
                    {
                        return UnitPool.GetUnit(string.Empty);
                    }

                    if (Member1LiteralExpression is QuantityLiteralExpression)
                    {
                        return ((Quantity)Member1LiteralExpression.Value).Unit;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Same rules as Member1Value, applied to the second member.
        /// </summary>
        public double Member2Value
        {
            get
            {
                if (Member2LiteralExpression.Value != null)
                {
                    if (Member2LiteralExpression is NumericLiteralExpression)
                    {
                        return Convert.ToDouble(Member2LiteralExpression.Value);
                    }

                    if (Member2LiteralExpression is QuantityLiteralExpression)
                    {
                        return ((Quantity)Member2LiteralExpression.Value).ValueUnit;
                    }
                }

                return 0.0;
            }
        }

        /// <summary>
        /// Same rules as Member1Unit, applied to the second member.
        /// </summary>
        public Unit Member2Unit
        {
            get
            {
                if (Member2LiteralExpression.Value != null)
                {
                    if (Member2LiteralExpression is NumericLiteralExpression)
                    {
                        return UnitPool.GetUnit(string.Empty);
                    }

                    if (Member2LiteralExpression is QuantityLiteralExpression)
                    {
                        return ((Quantity)Member2LiteralExpression.Value).Unit;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Same rules as Member1Value, applied to the third member.
        /// </summary>
        public double Member3Value
        {
            get
            {
                if (Member3LiteralExpression.Value != null)
                {
                    if (Member3LiteralExpression is NumericLiteralExpression)
                    {
                        return Convert.ToDouble(Member3LiteralExpression.Value);
                    }

                    if (Member3LiteralExpression is QuantityLiteralExpression)
                    {
                        return ((Quantity)Member3LiteralExpression.Value).ValueUnit;
                    }
                }

                return 0.0;
            }
        }

        /// <summary>
        /// Same rules as Member1Unit, applied to the third member.
        /// </summary>
        public Unit Member3Unit
        {
            get
            {
                if (Member3LiteralExpression.Value != null)
                {
                    if (Member3LiteralExpression is NumericLiteralExpression)
                    {
                        return UnitPool.GetUnit(string.Empty);
                    }

                    if (Member3LiteralExpression is QuantityLiteralExpression)
                    {
                        return ((Quantity)Member3LiteralExpression.Value).Unit;
                    }
                }

                return null;
            }
        }

        public override string String
        {
            get
            {
                // For example, members written "1", "2mm" and "3" give "(1, 2mm, 3)".
                return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", Member1LiteralExpression.String, Member2LiteralExpression.String, Member3LiteralExpression.String);
            }
        }

        public LiteralExpression Member1LiteralExpression { get; private set; }

        public LiteralExpression Member2LiteralExpression { get; private set; }

        public LiteralExpression Member3LiteralExpression { get; private set; }

        /// <summary>
        /// The base bounds are first built from the first and third members, and that Node
        /// constructor throws ArgumentNullException if either is null. They are then replaced by
        /// the bounds argument.
        /// </summary>
        public VectorLiteralExpression(LiteralExpression member1LiteralExpression, LiteralExpression member2LiteralExpression, LiteralExpression member3LiteralExpression, SourceBounds bounds)
            : base("Vector", true, new SourceBounds(member1LiteralExpression, member3LiteralExpression))
        {
            Member1LiteralExpression = member1LiteralExpression;
            Member2LiteralExpression = member2LiteralExpression;
            Member3LiteralExpression = member3LiteralExpression;
            Bounds = bounds;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVectorLiteralExpression(this, argument);
        }
    }
}
