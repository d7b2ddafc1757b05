/*
 * Evaluates the binary and unary operators of the sample language on operand values that have
 * already been computed and boxed. The main binary Do tests each operand's runtime type once and
 * switches on the operation. Each case then tries typed operand pairs in a fixed order and returns
 * the first match; a combination that matches nothing leaves the switch and ends in a
 * NotImplementedException naming the operand types. Plain numbers meet quantities through either
 * the SI value or the written unit, and doubles and quantities compare after rounding to
 * FloatPrecision decimals. Percentages and a few physical products and quotients get their own
 * unit handling. The smaller overloads for quantity pairs, expression-against-type tests and
 * quantity literals either reduce their operands and call back into the binary Do or compare data
 * type names directly.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
    /// <summary>
    /// This class executes the operations needed.
    /// </summary>
    static class OperationExecutor
    {
        /// <summary>
        /// Unit symbol that marks percentage quantities; several branches below test a quantity's
        /// UnitSymbol against this exact string or build a result with it.
        /// </summary>
        private const string percentSign = "%";

        /// <summary>
        /// This is the number of decimals that both sides of a double or quantity comparison are
        /// rounded to before comparing. Int comparisons are not rounded.
        /// </summary>
        public static int FloatPrecision
        {
            // Fifteen is the largest digit count Math.Round(double, int) accepts, and a larger
            // value would make every rounded comparison throw ArgumentOutOfRangeException.
            // Example: 0.1 + 0.2 is 0.30000000000000004, which rounds to 0.3, so it compares equal
            // to 0.3.
            get { return 15; }
        }

        /// <summary>
        /// The type name is matched exactly and case-sensitively, so any other spelling of the
        /// percentage name falls to Type.GetSIUnit and keeps the value unscaled.
        /// </summary>
        static Quantity CreateQuantity(double value, string type)
        {
            // Percentages are stored as the written number, so a fraction of 0.25 becomes 25 %.
            // Other types take the SI unit of their data type.
            if (type == "Percentage")
                return new Quantity(100.0 * value, OperationExecutor.percentSign);
            else
                return new Quantity(value, Type.GetSIUnit(type));
        }

        /// <summary>
        /// Executes the operation and operand.
        /// </summary>
        /// <param name="operation">Operation to run</param>
        /// <param name="leftOperand">Left operand for the run</param>
        /// <param name="rightOperand">Right operand for the run</param>
        /// <returns>Value of the operation</returns>
        public static object Do(Operation operation, object leftOperand,
            object rightOperand)
        {
            // Each type test runs once on the boxed operand and feeds every case below. An is test
            // matches only the exact boxed type, so a long, float or decimal operand sets no flag
            // and, unless a null rule applies, ends at the exception after the switch.
            bool is_leftOperand_int = (leftOperand is int);
            bool is_leftOperand_double = (leftOperand is double);
            bool is_leftOperand_bool = (leftOperand is bool);
            bool is_leftOperand_string = (leftOperand is string);
            bool is_leftOperand_Quantity = (leftOperand is Quantity);
            bool is_leftOperand_Vector = (leftOperand is Vector);
            bool is_leftOperand_Reference = (leftOperand is MachineObjectReference);
            bool is_leftOperand_null = (leftOperand == null);
            // The right-side flags mirror the left ones, plus a TypeDeclaration flag that only the
            // Is case reads; a null right operand sets none of the type flags.
            bool is_rightOperand_int = (rightOperand is int);
            bool is_rightOperand_double = (rightOperand is double);
            bool is_rightOperand_bool = (rightOperand is bool);
            bool is_rightOperand_string = (rightOperand is string);
            bool is_rightOperand_Quantity = (rightOperand is Quantity);
            bool is_rightOperand_Vector = (rightOperand is Vector);
            bool is_rightOperand_TypeDeclaration = (rightOperand is TypeDeclaration);
            bool is_rightOperand_Reference = (rightOperand is MachineObjectReference);
            bool is_rightOperand_null = (rightOperand == null);
            // Each case tries typed pairs in order and returns on the first match, so the order of
            // the if blocks decides which rule wins; a case that finds no pair breaks out, and
            // control reaches the throw at the end of the method.
            switch (operation)
            {
                case Operation.LogicalOr:
                    // Non-bool operands throw InvalidCastException. Both operands are already
                    // evaluated, so there is no short-circuit of evaluation here.
                    return (bool)leftOperand || (bool)rightOperand;
                // True exactly when the two bools differ, so true ^ true is false and true ^ false
                // is true.
                case Operation.LogicalXor:
                    return (bool)leftOperand ^ (bool)rightOperand;
                case Operation.LogicalAnd:
                    return (bool)leftOperand && (bool)rightOperand;
                case Operation.Equal:
                    // Numbers and quantities compare against the quantity's SI value, ignoring its
                    // unit. For example, 1 == 1000 mL holds if mL is stored as litres in SI.
                    if (is_leftOperand_int)
                    {
                        // An int compared with a double or with an SI value is widened to double
                        // and compared exactly, without FloatPrecision rounding. So 1 ==
                        // 0.9999999999999999 is false here, while 1.0 == 0.9999999999999999 is
                        // true in the double branch because both sides round to 1.
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return leftInt == (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftInt == (double)rightOperand;
                        if (is_rightOperand_Quantity)
                            return leftInt == ((Quantity)rightOperand).ValueSI;
                    }
                    // A double compared with an int is compared raw, matching the int-first order.
                    // The double and quantity pairs round both sides to FloatPrecision decimals
                    // first.
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return leftDouble == (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) == Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) == Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    // Bool, string, vector and reference operands match only their own type. A
                    // mixed pair such as true == 1 finds no typed match and, with no null present,
                    // throws.
                    if (is_leftOperand_bool && is_rightOperand_bool)
                        return ((bool)leftOperand == (bool)rightOperand);
                    // The C# string == compares ordinally and case-sensitively, so "a" == "A" is
                    // false. A null operand never reaches here, because null sets no string flag.
                    if (is_leftOperand_string && is_rightOperand_string)
                        return ((string)leftOperand == (string)rightOperand);
                    // The quantity's SI value stands in for it: an int on the right is compared
                    // raw, while a double or a quantity is rounded. Two quantities of different
                    // dimensions compare equal when their SI numbers match, because units are not
                    // checked.
                    if (is_leftOperand_Quantity)
                    {
                        double leftQuantity = ((Quantity)leftOperand).ValueSI;
                        if (is_rightOperand_int)
                            return leftQuantity == (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) == Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) == Math.Round(((Quantity)rightOperand).ValueSI,
                                OperationExecutor.FloatPrecision);
                    }
                    // Equality of two vectors is decided by the Vector type's own == operator.
                    if (is_leftOperand_Vector && is_rightOperand_Vector)
                        return (Vector)leftOperand == (Vector)rightOperand;
                    if (is_leftOperand_Reference && is_rightOperand_Reference)
                    {
                        MachineObjectReference leftReference = (MachineObjectReference)leftOperand;
                        MachineObjectReference rightReference = (MachineObjectReference)rightOperand;
                        // References are equal when they point at the same ObjectId, whatever the
                        // instances.
                        return (leftReference.ObjectId == rightReference.ObjectId);
                    }
                    // Reached only if no typed pair matched above. Null equals only null, and any
                    // other unmatched pair falls to the exception.
                    if (is_leftOperand_null)
                        return is_rightOperand_null;
                    // Reached when the right operand is null and the left is a non-null value
                    // whose branch found no match, so 5 == null returns false instead of throwing.
                    if (is_rightOperand_null)
                        return is_leftOperand_null;
                    // Any other unmatched non-null pair, such as 1 == "1", leaves the switch and
                    // throws NotImplementedException.
                    break;
                // Mirrors Equal branch for branch, with the same rounding and each result negated;
                // a vector pair instead uses the Vector type's own != operator.
                case Operation.NotEqual:
                    if (is_leftOperand_int)
                    {
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return (leftInt != (int)rightOperand);
                        if (is_rightOperand_double)
                            return (leftInt != (double)rightOperand);
                        if (is_rightOperand_Quantity)
                            return (leftInt != ((Quantity)rightOperand).ValueSI);
                    }
                    // The double-first pairs negate Equal's double branch, so 1.0 !=
                    // 0.9999999999999999 is false after rounding, while 1 != 0.9999999999999999 in
                    // the int branch is true.
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return (leftDouble != (int)rightOperand);
                        if (is_rightOperand_double)
                            return (Math.Round(leftDouble, OperationExecutor.FloatPrecision) != Math.Round((double)rightOperand, OperationExecutor.FloatPrecision));
                        if (is_rightOperand_Quantity)
                            return (Math.Round(leftDouble, OperationExecutor.FloatPrecision) != Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision));
                    }
                    if (is_leftOperand_bool && is_rightOperand_bool)
                        return ((bool)leftOperand != (bool)rightOperand);
                    if (is_leftOperand_string && is_rightOperand_string)
                        return ((string)leftOperand != (string)rightOperand);
                    if (is_leftOperand_Quantity)
                    {
                        double leftQuantity = ((Quantity)leftOperand).ValueSI;
                        if (is_rightOperand_int)
                            return (leftQuantity != (int)rightOperand);
                        if (is_rightOperand_double)
                            return (Math.Round(leftQuantity, OperationExecutor.FloatPrecision) != Math.Round((double)rightOperand, OperationExecutor.FloatPrecision));
                        if (is_rightOperand_Quantity)
                            return (Math.Round(leftQuantity, OperationExecutor.FloatPrecision) != Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision));
                    }
                    if (is_leftOperand_Vector && is_rightOperand_Vector)
                        return (Vector)leftOperand != (Vector)rightOperand;
                    if (is_leftOperand_Reference && is_rightOperand_Reference)
                    {
                        MachineObjectReference leftReference = (MachineObjectReference)leftOperand;
                        MachineObjectReference rightReference = (MachineObjectReference)rightOperand;
                        return (leftReference.ObjectId != rightReference.ObjectId);
                    }
                    // Null handling mirrors Equal: null != null is false, and null against any
                    // non-null value that had no typed match is true.
                    if (is_leftOperand_null)
                        return !is_rightOperand_null;
                    if (is_rightOperand_null)
                        return !is_leftOperand_null;
                    break;
                // Ordering is defined only among int, double and quantity operands. Strings,
                // bools, vectors and references fall out of the case and throw. A null operand
                // makes the final message's GetType call throw NullReferenceException instead.
                case Operation.LessThan:
                    // As in Equal, the int-first pairs compare unrounded. An int against a
                    // quantity uses only ValueSI, so the quantity's dimension is never checked.
                    if (is_leftOperand_int)
                    {
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return leftInt < (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftInt < (double)rightOperand;
                        if (is_rightOperand_Quantity)
                            return leftInt < ((Quantity)rightOperand).ValueSI;
                    }
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return leftDouble < (int)rightOperand;
                        // Rounding can make a strict inequality false: 0.3 < 0.30000000000000004
                        // holds for the raw doubles but is false here, because both sides round to
                        // 0.3.
                        if (is_rightOperand_double)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) < Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) < Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    // A quantity on the left is reduced to its SI value. As in Equal, an int on
                    // the right is compared raw and the other two pairs are rounded.
                    if (is_leftOperand_Quantity)
                    {
                        double leftQuantity = ((Quantity)leftOperand).ValueSI;
                        if (is_rightOperand_int)
                            return leftQuantity < (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) < Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) < Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    break;
                // Same pair order and rounding as LessThan. After rounding, 0.30000000000000004 <=
                // 0.3 holds, though the raw doubles would say it does not.
                case Operation.LessThanOrEqual:
                    if (is_leftOperand_int)
                    {
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return leftInt <= (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftInt <= (double)rightOperand;
                        if (is_rightOperand_Quantity)
                            return leftInt <= ((Quantity)rightOperand).ValueSI;
                    }
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return leftDouble <= (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) <= Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) <= Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    if (is_leftOperand_Quantity)
                    {
                        double leftQuantity = ((Quantity)leftOperand).ValueSI;
                        if (is_rightOperand_int)
                            return leftQuantity <= (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) <= Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) <= Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    break;
                // Same structure as LessThan with the opposite comparison. After rounding,
                // 0.30000000000000004 > 0.3 is false, in line with Equal treating the two as
                // equal.
                case Operation.GreaterThan:
                    if (is_leftOperand_int)
                    {
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return leftInt > (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftInt > (double)rightOperand;
                        if (is_rightOperand_Quantity)
                            return leftInt > ((Quantity)rightOperand).ValueSI;
                    }
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return leftDouble > (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) > Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) > Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    if (is_leftOperand_Quantity)
                    {
                        double leftQuantity = ((Quantity)leftOperand).ValueSI;
                        if (is_rightOperand_int)
                            return leftQuantity > (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) > Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) > Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    break;
                // Same structure again. For the numeric pairs handled, >= is true whenever Equal
                // is true for the same operands, because both use the same rounding or lack of it.
                case Operation.GreaterThanOrEqual:
                    if (is_leftOperand_int)
                    {
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return leftInt >= (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftInt >= (double)rightOperand;
                        if (is_rightOperand_Quantity)
                            return leftInt >= ((Quantity)rightOperand).ValueSI;
                    }
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return leftDouble >= (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) >= Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftDouble, OperationExecutor.FloatPrecision) >= Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    if (is_leftOperand_Quantity)
                    {
                        double leftQuantity = ((Quantity)leftOperand).ValueSI;
                        if (is_rightOperand_int)
                            return leftQuantity >= (int)rightOperand;
                        if (is_rightOperand_double)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) >= Math.Round((double)rightOperand, OperationExecutor.FloatPrecision);
                        if (is_rightOperand_Quantity)
                            return Math.Round(leftQuantity, OperationExecutor.FloatPrecision) >= Math.Round(((Quantity)rightOperand).ValueSI, OperationExecutor.FloatPrecision);
                    }
                    // Mixed types outside the three numeric kinds have no ordering, so 1 >= true
                    // ends here and throws.
                    break;
                // The right operand must be a TypeDeclaration value; anything else breaks out and
                // throws.
                case Operation.Is:
                    if (is_rightOperand_TypeDeclaration)
                    {
                        // Null is never an instance of any type.
                        if (is_leftOperand_null)
                            return false;

                        string typeDeclarationDataType = ((TypeDeclaration)rightOperand).TypeDenoter.String;
                        // Type.ToDataType translates the left operand's runtime .NET type into the
                        // language's data type names, so it can be compared as a string with the
                        // declared name from TypeDenoter.String.
                        string expressionDataType = Type.ToDataType(leftOperand.GetType());
                        // For machine object references, the test follows the object's description
                        // type hierarchy rather than its exact name.
                        if (expressionDataType == "Polymorphic")
                        {
                            expressionDataType = ((MachineObjectReference)leftOperand).DescriptionName;
                            return Type.IsObjectOfACertainType(expressionDataType, Type.ToDotNetTypeName(typeDeclarationDataType));
                        }
                        else
                            return (expressionDataType == typeDeclarationDataType);
                    }
                    break;
                // Numeric pairs keep C# promotion: int + int stays an int, and any double makes
                // the result a double, so 1 + 2.5 gives 3.5.
                case Operation.Addition:
                    if (is_leftOperand_int)
                    {
                        int leftInt = (int)leftOperand;
                        if (is_rightOperand_int)
                            return leftInt + (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftInt + (double)rightOperand;
                        if (is_rightOperand_Quantity)
                        {
                            Quantity rightQuantity = (Quantity)rightOperand;
                            // The number is taken to be in the right operand's SI unit. For
                            // example, 2 + 5 mL adds 2 in the SI volume unit, not 2 mL.
                            Quantity leftQuantity = new Quantity((double)leftInt, rightQuantity.Unit.SIUnit);
                            // The Quantity + operator combines the two operands, and how it
                            // reconciles the SI unit on the left with the right operand's written
                            // unit is decided inside Quantity.
                            return leftQuantity + rightQuantity;
                        }
                    }
                    // Same rules as the int branch, except that the result is always a double or a
                    // quantity; a double joins a quantity in the right operand's SI unit.
                    if (is_leftOperand_double)
                    {
                        double leftDouble = (double)leftOperand;
                        if (is_rightOperand_int)
                            return leftDouble + (int)rightOperand;
                        if (is_rightOperand_double)
                            return leftDouble + (double)rightOperand;
                        if (is_rightOperand_Quantity)
                        {
                            Quantity rightQuantity = (Quantity)rightOperand;
                            Quantity leftQuantity = new Quantity(leftDouble, rightQuantity.Unit.SIUnit);
                            return leftQuantity + rightQuantity;
                        }
                    }
                    if (is_leftOperand_Quantity)
                    {
                        Quantity leftQuantity = (Quantity)leftOperand;
                        // If the right operand is none of the handled types, Empty is added, and
                        // the result then depends on how Quantity handles Empty.
                        Quantity rightQuantity = Quantity.Empty;
                        if (is_rightOperand_int)
                        {
                            // A bare number joins the quantity in the left operand's SI unit, not
                            // in its written unit.
                            rightQuantity = new Quantity((int)rightOperand, leftQuantity.Unit.SIUnit);
                        }
                        else if (is_rightOperand_double)
                        {
                            rightQuantity = new Quantity((double)rightOperand, leftQuantity.Unit.SIUnit);
                        }
                        else if (is_rightOperand_Quantity)
                        {
                            rightQuantity = (Quantity)rightOperand;
                        }
                        return leftQuantity + rightQuantity;
                    }
                    // Two vectors add through the Vector type's + operator; a vector paired with a
                    // scalar or a quantity matches nothing here and throws.
                    if (is_leftOperand_Vector && is_rightOperand_Vector)
                        return ((Vector)leftOperand + (Vector)rightOperand);
                    // Concatenation needs two strings: "a" + 1 or a string paired with null does
                    // not match and throws instead of converting.
                    if (is_leftOperand_string && is_rightOperand_string)
                        return (string)leftOperand + (string)rightOperand;
                    break;
                // Mirrors Addition, except that strings are not handled and a difference of two
                // temperatures has its own rule below.
                case Operation.Subtraction:
                    {
                        if (is_leftOperand_int)
                        {
                            int leftInt = (int)leftOperand;
                            if (is_rightOperand_int)
                                return leftInt - (int)rightOperand;
                            if (is_rightOperand_double)
                                return leftInt - (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // As in Addition, the bare number is read in the right operand's
                                // SI unit before the Quantity - operator runs.
                                Quantity leftQuantity = new Quantity((double)leftInt, rightQuantity.Unit.SIUnit);
                                return leftQuantity - rightQuantity;
                            }
                        }
                        if (is_leftOperand_double)
                        {
                            double leftDouble = (double)leftOperand;
                            if (is_rightOperand_int)
                                return leftDouble - (int)rightOperand;
                            if (is_rightOperand_double)
                                return leftDouble - (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                Quantity leftQuantity = new Quantity(leftDouble, rightQuantity.Unit.SIUnit);
                                return leftQuantity - rightQuantity;
                            }
                        }
                        if (is_leftOperand_Quantity)
                        {
                            Quantity leftQuantity = (Quantity)leftOperand;
                            // Empty is kept when the right operand is none of the handled types,
                            // and it is what reaches the data type test and the subtraction below.
                            Quantity rightQuantity = Quantity.Empty;
                            if (is_rightOperand_int)
                            {
                                rightQuantity = new Quantity((int)rightOperand, leftQuantity.Unit.SIUnit);
                            }
                            else if (is_rightOperand_double)
                            {
                                rightQuantity = new Quantity((double)rightOperand, leftQuantity.Unit.SIUnit);
                            }
                            else if (is_rightOperand_Quantity)
                            {
                                rightQuantity = (Quantity)rightOperand;
                            }

                            // The lookup runs on the settled right quantity, so a bare number on
                            // the right is classified by the left operand's SI unit it was given
                            // above.
                            string leftDataType = Type.GetQuantityDataType(leftQuantity);
                            string rightDataType = Type.GetQuantityDataType(rightQuantity);

                            // a difference of two temperatures is a temperature difference
                            if ((leftDataType == "Temperature") && (rightDataType == "Temperature"))
                            {
                                // The raw SI difference is kept and only the unit changes, so 30
                                // °C - 20 °C gives 10 in "dK" rather than a Temperature.
                                return new Quantity((leftQuantity - rightQuantity).ValueSI, UnitPool.GetSIUnit("dK"));
                            }
                            // Every other pair uses the Quantity - operator and keeps whatever
                            // unit that operator produces.
                            return leftQuantity - rightQuantity;
                        }
                        // Two vectors subtract through the Vector type's - operator; mixing a
                        // vector with a scalar throws.
                        if (is_leftOperand_Vector && is_rightOperand_Vector)
                            return ((Vector)leftOperand - (Vector)rightOperand);
                    }
                    break;
                // Scalar products keep a quantity's written unit, products of two quantities are
                // routed by data type, and a vector can only be multiplied by a plain number or a
                // percentage.
                case Operation.Multiplication:
                    {
                        if (is_leftOperand_int)
                        {
                            int leftInt = (int)leftOperand;
                            // int * int stays an int, while 2 * 2.5 gives the double 5.0.
                            if (is_rightOperand_int)
                                return leftInt * (int)rightOperand;
                            if (is_rightOperand_double)
                                return leftInt * (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // Scaling keeps the quantity in its written unit and scales
                                // ValueUnit, so 3 * 5 mL gives 15 mL and not a value in SI.
                                return new Quantity(leftInt * rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
                            }
                            // The int is widened to double so that the scalar-by-Vector operator
                            // applies.
                            if (is_rightOperand_Vector)
                                return (double)leftInt * (Vector)rightOperand;
                        }
                        if (is_leftOperand_double)
                        {
                            double leftDouble = (double)leftOperand;
                            if (is_rightOperand_int)
                                return leftDouble * (int)rightOperand;
                            if (is_rightOperand_double)
                                return leftDouble * (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                return new Quantity(leftDouble * rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
                            }
                            if (is_rightOperand_Vector)
                                return leftDouble * (Vector)rightOperand;
                        }
                        if (is_leftOperand_Quantity)
                        {
                            Quantity leftQuantity = (Quantity)leftOperand;
                            // This conditional yields the same symbol on both branches; the result
                            // always keeps the left operand's unit symbol.
                            string unitSymbol = leftQuantity.Unit.UnitSymbol == percentSign ? percentSign : leftQuantity.Unit.UnitSymbol;
                            // Scaling works on ValueUnit and keeps the symbol, so 5 mL * 3 gives
                            // 15 mL.
                            if (is_rightOperand_int)
                                return new Quantity(leftQuantity.ValueUnit * ((int)rightOperand), unitSymbol);
                            if (is_rightOperand_double)
                                return new Quantity(leftQuantity.ValueUnit * ((double)rightOperand), unitSymbol);
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // The pair is classified by data type, and the branches run in
                                // order: percentage cases first, then the three physical products,
                                // then a unitless fallback.
                                string leftDataType = Type.GetQuantityDataType(leftQuantity);
                                string rightDataType = Type.GetQuantityDataType(rightQuantity);
                                // Percentages scale by one hundredth of the written numbers, so 50
                                // % * 50 % gives 0.01 * 50 * 50 = 25 %.
                                if (leftDataType == "Percentage" && rightDataType == "Percentage")
                                    return new Quantity(0.01 * leftQuantity.ValueUnit * rightQuantity.ValueUnit, percentSign);
                                // A percentage applied to another quantity keeps that quantity's
                                // written unit, so 20 % * 10 m gives 0.01 * 20 * 10 = 2 m; the
                                // next branch handles the mirrored order.
                                if (leftDataType == "Percentage")
                                    return new Quantity(0.01 * leftQuantity.ValueUnit * rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol);
                                if (rightDataType == "Percentage")
                                    return new Quantity(0.01 * leftQuantity.ValueUnit * rightQuantity.ValueUnit, leftQuantity.Unit.UnitSymbol);
                                // Speed times time multiplies the SI values and returns them in
                                // the unit that UnitPool.GetSIUnit gives for "m". An SI speed of 2
                                // times an SI time of 3 gives 6 in that unit.
                                if ((leftDataType == "Speed" && rightDataType == "Time") ||
                                    (leftDataType == "Time" && rightDataType == "Speed"))
                                    return new Quantity(leftQuantity.ValueSI * rightQuantity.ValueSI, UnitPool.GetSIUnit("m"));
                                // Flow times time multiplies the SI values and labels the product
                                // with the unit that UnitPool.GetSIUnit returns for "mL". The SI
                                // scaling of flow and volume decides the number.
                                if ((leftDataType == "Flow" && rightDataType == "Time") ||
                                    (leftDataType == "Time" && rightDataType == "Flow"))
                                    return new Quantity(leftQuantity.ValueSI * rightQuantity.ValueSI, UnitPool.GetSIUnit("mL"));
                                // This branch mixes scales: the time contributes its ValueSI and
                                // the angular speed its written ValueUnit. A time with SI value 2
                                // times an angular speed written as 3 gives 6 in the unit returned
                                // for "rad".
                                if ((leftDataType == "AngularSpeed" && rightDataType == "Time") ||
                                    (leftDataType == "Time" && rightDataType == "AngularSpeed"))
                                    return new Quantity(leftDataType == "Time" ? leftQuantity.ValueSI * rightQuantity.ValueUnit : leftQuantity.ValueUnit * rightQuantity.ValueSI, UnitPool.GetSIUnit("rad"));
                                // Any other pair of quantities yields a plain double of the SI
                                // product, and the units are dropped.
                                return leftQuantity.ValueSI * rightQuantity.ValueSI;
                            }
                            // A quantity times a vector is defined only for percentages, which
                            // scale the vector by their ValueSI; any other quantity type falls
                            // through to the exception.
                            if (is_rightOperand_Vector)
                            {
                                Vector rightVector = (Vector)rightOperand;
                                if (Type.GetQuantityDataType(leftQuantity) == "Percentage")
                                    return leftQuantity.ValueSI * rightVector;
                            }
                        }
                        // A vector on the left accepts int, double and percentage multipliers;
                        // ints are widened to double for the Vector scaling operator.
                        if (is_leftOperand_Vector)
                        {
                            Vector leftVector = (Vector)leftOperand;
                            if (is_rightOperand_int)
                                return leftVector * (double)(int)rightOperand;
                            if (is_rightOperand_double)
                                return leftVector * (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                if (Type.GetQuantityDataType(rightQuantity) == "Percentage")
                                    return leftVector * rightQuantity.ValueSI;
                            }
                        }
                    }
                    break;
                // Division follows the shape of Multiplication: scalars divide a quantity's
                // written value, and pairs of quantities are routed by data type.
                case Operation.Division:
                    {
                        if (is_leftOperand_int)
                        {
                            int leftInt = (int)leftOperand;
                            // This is integer division, so 7 / 2 gives 3, and a zero divisor
                            // throws DivideByZeroException.
                            if (is_rightOperand_int)
                                return leftInt / (int)rightOperand;
                            // Dividing by a double follows floating-point rules, so 1 / 0.0 gives
                            // positive infinity instead of throwing.
                            if (is_rightOperand_double)
                                return leftInt / (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // The value is divided by ValueUnit (the number as written), not
                                // the SI value, and keeps the right operand's unit.
                                return new Quantity(leftInt / rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
                            }
                        }
                        if (is_leftOperand_double)
                        {
                            // double / int is floating-point division, so 7.0 / 2 gives 3.5 rather
                            // than 3.
                            double leftDouble = (double)leftOperand;
                            if (is_rightOperand_int)
                                return leftDouble / (int)rightOperand;
                            if (is_rightOperand_double)
                                return leftDouble / (double)rightOperand;
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // A percentage divisor divides by ValueSI and scales by 100; other
                                // quantities mirror the int / quantity branch.
                                if (rightQuantity.Unit.UnitSymbol == percentSign)
                                    return new Quantity(leftDouble / rightQuantity.ValueSI * 100, percentSign);
                                return new Quantity(leftDouble / rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol);
                            }
                        }
                        if (is_leftOperand_Quantity)
                        {
                            Quantity leftQuantity = (Quantity)leftOperand;
                            // A quantity divided by a number keeps the left unit symbol and
                            // divides its written value, so 10 mL / 4 gives 2.5 mL.
                            string unitSymbol = leftQuantity.Unit.UnitSymbol == percentSign ? percentSign : leftQuantity.Unit.UnitSymbol;
                            if (is_rightOperand_int)
                                return new Quantity(leftQuantity.ValueUnit / ((int)rightOperand), unitSymbol);
                            if (is_rightOperand_double)
                                return new Quantity(leftQuantity.ValueUnit / ((double)rightOperand), unitSymbol);
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // The three quotients by time produce rates from SI values. A
                                // length with SI value 6 over a time with SI value 3 gives 2 in
                                // the unit returned for "m/s". The angle case looks up its unit
                                // with UnitPool.GetUnit.
                                if (Type.GetQuantityDataType(leftQuantity) == "Length" &&
                                    Type.GetQuantityDataType(rightQuantity) == "Time")
                                    return new Quantity(leftQuantity.ValueSI / rightQuantity.ValueSI, UnitPool.GetSIUnit("m/s"));
                                if (Type.GetQuantityDataType(leftQuantity) == "Volume" &&
                                    Type.GetQuantityDataType(rightQuantity) == "Time")
                                    return new Quantity(leftQuantity.ValueSI / rightQuantity.ValueSI, UnitPool.GetSIUnit("mL/s"));
                                if (Type.GetQuantityDataType(leftQuantity) == "Angle" &&
                                    Type.GetQuantityDataType(rightQuantity) == "Time")
                                    return new Quantity(leftQuantity.ValueSI / rightQuantity.ValueSI, UnitPool.GetUnit("rad/s"));
                                // Percentage over percentage is a ratio of the SI values, turned
                                // back into a percentage by the factor 100.
                                if (Type.GetQuantityDataType(leftQuantity) == "Percentage" &&
                                    Type.GetQuantityDataType(rightQuantity) == "Percentage")
                                    return new Quantity(leftQuantity.ValueSI / rightQuantity.ValueSI * 100, percentSign);
                                // Dividing a non-percentage by a percentage labels the SI ratio
                                // with the left operand's SI unit symbol. This test must stay
                                // ahead of the unitless fallback below, or the ratio would lose
                                // its unit.
                                if (Type.GetQuantityDataType(leftQuantity) != "Percentage" &&
                                    Type.GetQuantityDataType(rightQuantity) == "Percentage")
                                    return new Quantity(leftQuantity.ValueSI / rightQuantity.ValueSI, leftQuantity.Unit.SIUnitSymbol);
                                // Other quantity pairs give a plain double ratio of the SI values,
                                // e.g. 2 m / 50 cm gives 4.0.
                                return leftQuantity.ValueSI / rightQuantity.ValueSI;
                            }
                        }
                        // A vector can be divided by an int, a double or a percentage, and each of
                        // QuantityX, QuantityY and QuantityZ is divided separately into a new
                        // Vector.
                        if (is_leftOperand_Vector)
                        {
                            Vector leftVector = (Vector)leftOperand;
                            if (is_rightOperand_int)
                                return new Vector(leftVector.QuantityX / (double)(int)rightOperand, leftVector.QuantityY / (double)(int)rightOperand, leftVector.QuantityZ / (double)(int)rightOperand);
                            if (is_rightOperand_double)
                                return new Vector(leftVector.QuantityX / (double)rightOperand, leftVector.QuantityY / (double)rightOperand, leftVector.QuantityZ / (double)rightOperand);
                            if (is_rightOperand_Quantity)
                            {
                                Quantity rightQuantity = (Quantity)rightOperand;
                                // Only a percentage quantity may divide a vector; each component
                                // is divided by its ValueSI, and any other quantity type throws.
                                if (Type.GetQuantityDataType(rightQuantity) == "Percentage")
                                    return new Vector(leftVector.QuantityX / rightQuantity.ValueSI, leftVector.QuantityY / rightQuantity.ValueSI, leftVector.QuantityZ / rightQuantity.ValueSI);
                            }
                        }
                    }
                    break;
                // The remainder is defined only for int and double operands; quantities, vectors
                // and other types throw.
                case Operation.Modulo:
                    {
                        if (is_leftOperand_int)
                        {
                            int leftInt = (int)leftOperand;
                            // Both operands are widened to double, so int % int yields a double.
                            // This also means a zero divisor gives NaN instead of throwing.
                            if (is_rightOperand_int)
                                return (double)leftInt % (double)(int)rightOperand;
                            if (is_rightOperand_double)
                                return leftInt % (double)rightOperand;
                        }
                        if (is_leftOperand_double)
                        {
                            double leftDouble = (double)leftOperand;
                            // The int is promoted to double, and the C# remainder takes the sign
                            // of the dividend, so 7.5 % 2 gives 1.5 and -7.5 % 2 gives -1.5.
                            if (is_rightOperand_int)
                                return leftDouble % (int)rightOperand;
                            if (is_rightOperand_double)
                                return leftDouble % (double)rightOperand;
                        }
                    }
                    break;
            }
            // The message reports both runtime types. If either operand is null, GetType throws
            // NullReferenceException before this exception is built, for example for null < 1.
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "Binary operation not implemented for {0} {1} {2}", leftOperand.GetType(), operation, rightOperand.GetType()));
        }

        /// <summary>
        /// Executes the operation and single operand.
        /// </summary>
        /// <param name="operation">Operation to run</param>
        /// <param name="singleOperand">Operand for the run</param>
        /// <returns>Value of the operation</returns>
        public static object Do(Operation operation, object singleOperand)
        {
            // Only the numeric and vector flags are needed, because LogicalNot handles bools by
            // casting.
            bool is_singleOperand_int = (singleOperand is int);
            bool is_singleOperand_double = (singleOperand is double);
            bool is_singleOperand_Quantity = (singleOperand is Quantity);
            bool is_singleOperand_Vector = (singleOperand is Vector);
            switch (operation)
            {
                // Unary plus returns the operand unchanged for any type, including strings, bools
                // and null, with no type check.
                case Operation.UnaryPlus:
                    return singleOperand;
                // Negation is handled for int, double, Quantity and Vector through each type's own
                // unary minus; any other type breaks out and throws.
                case Operation.UnaryMinus:
                    if (is_singleOperand_int)
                        return -(int)singleOperand;
                    if (is_singleOperand_double)
                        return -(double)singleOperand;
                    if (is_singleOperand_Quantity)
                        return -(Quantity)singleOperand;
                    if (is_singleOperand_Vector)
                        return -(Vector)singleOperand;
                    break;
                case Operation.LogicalNot:
                    // A non-bool operand throws InvalidCastException.
                    return !((bool)singleOperand);
            }
            // A null operand that reaches here makes singleOperand.GetType() throw
            // NullReferenceException, for example when null is negated.
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "Unary operation not implemented for {0} {1}", operation, singleOperand.GetType()));
        }

        /// <summary>
        /// Quantity operands are reduced to SI values and passed to the object overload, so they
        /// take its double-double branch with rounding to FloatPrecision. The casts to object steer
        /// overload resolution there. Every other operation throws a NotImplementedException with
        /// no message.
        /// </summary>
        public static object Do(Operation operation, Quantity leftOperator, Quantity rightOperator)
        {
            switch (operation)
            {
                case Operation.LessThan:
                    // Quantities are compared by SI value only; their units are not checked for
                    // compatibility.
                    return Do(operation, (object)leftOperator.ValueSI, (object)rightOperator.ValueSI);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The Is test compares type names only; every other operation is rejected.
        /// </summary>
        public static object Do(Operation operation, Expression leftOperator, TypeDeclaration rightOperator)
        {
            switch (operation)
            {
                case Operation.Is:
                    // This compares the expression's static data type by name, with no hierarchy
                    // lookup.
                    return (leftOperator.DataType == rightOperator.TypeDenoter.String);
                default:
                    {
                        // The result is discarded. The call only raises its own exception for
                        // unsupported operand types before the generic one below.
                        Do(operation, leftOperator.Value, rightOperator.Value);
                        throw new NotImplementedException();
                    }
            }
        }

        /// <summary>
        /// Both literals become quantities before they are compared, and only LessThan is
        /// supported. The SI values then go through the object overload, with its rounded double
        /// comparison.
        /// </summary>
        public static object DoQuantity(Operation operation, QuantityLiteralExpression leftOperator, QuantityLiteralExpression rightOperator)
        {
            // Literal values are widened to double before building the quantity in their written
            // unit, so the comparison then uses SI values.
            Quantity leftQuantity = new Quantity((double)OperationTypeChecker.ToSuperSetValue(typeof(double),
                leftOperator.Value), leftOperator.PhysicalUnit.ToString());
            Quantity rightQuantity = new Quantity((double)OperationTypeChecker.ToSuperSetValue(typeof(double),
                rightOperator.Value), rightOperator.PhysicalUnit.ToString());

            switch (operation)
            {
                case Operation.LessThan:
                    // The boxed SI doubles select the double-double branch, so two literals in
                    // different units are ordered by their SI values after rounding.
                    return Do(operation, (object)leftQuantity.ValueSI, (object)rightQuantity.ValueSI);
                default:
                    throw new NotImplementedException();
            }

        }
    }
}
