/*
 * Type-checks expressions whose types are named by strings. The result of an operator is derived
 * from its operand type names, and "Unknown" and "Error" act as marker results. Rules are tested
 * in order, and the first match wins, so moving a check can change results. Helpers widen Integer
 * to Float, merge branch types, test assignment compatibility and convert runtime values to match
 * a widened type.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
    static class OperationTypeChecker
    {
        /// <summary>
        /// Orders type pairs by the left name, then by the right name, using invariant-culture
        /// string comparison.
        /// </summary>
        private class BinaryTypeSignature : IComparable<BinaryTypeSignature>
        {
            private string LeftType { get; set; }
            private string RightType { get; set; }

            public BinaryTypeSignature(string leftType, string rightType)
            {
                LeftType = leftType;
                RightType = rightType;
            }

            public int CompareTo(BinaryTypeSignature other)
            {
                // A left name that sorts later makes this pair larger, whatever the right names
                // are.
                if (String.Compare(LeftType, other.LeftType, StringComparison.InvariantCulture) > 0)
                {
                    return 1;
                }

                if (String.Compare(LeftType, other.LeftType, StringComparison.InvariantCulture) == 0)
                {
                    if (String.Compare(RightType, other.RightType, StringComparison.InvariantCulture) > 0)
                    {
                        return 1;
                    }

                    if (String.Compare(RightType, other.RightType, StringComparison.InvariantCulture) == 0)
                    {
                        return 0;
                    }
                    if (String.Compare(RightType, other.RightType, StringComparison.InvariantCulture) < 0)
                    {
                        return -1;
                    }
                }
                if (String.Compare(LeftType, other.LeftType, StringComparison.InvariantCulture) < 0)
                {
                    return -1;
                }
                throw new NotImplementedException();
            }
        }

        public static string GetExpectedResultType(Operation operation, string leftType, string rightType)
        {
            // This runs before the switch, so an Unknown operand yields "Unknown" even for an
            // operation the switch would reject.
            if (Type.IsUnknownType(leftType) || Type.IsUnknownType(rightType))
            {
                return "Unknown";
            }

            switch (operation)
            {
                case Operation.LogicalOr:
                case Operation.LogicalXor:
                case Operation.LogicalAnd:
                    return GetLogicalResultType(leftType, rightType);

                case Operation.Equal:
                case Operation.NotEqual:
                    return GetEqualityResultType(leftType, rightType);

                case Operation.LessThan:
                case Operation.LessThanOrEqual:
                case Operation.GreaterThanOrEqual:
                case Operation.GreaterThan:
                    return GetRelationalResultType(leftType, rightType);

                case Operation.Is:
                    // The right operand is never checked: "x is T" is Boolean for any left type
                    // except DataType.
                    if (leftType == "DataType")
                    {
                        return "Error";
                    }
                    return "Boolean";

                case Operation.Addition:
                case Operation.Subtraction:
                    return GetAdditiveResultType(operation, leftType, rightType);

                case Operation.Multiplication:
                case Operation.Division:
                case Operation.Modulo:
                    return GetMultiplicativeResultType(operation, leftType, rightType);

                default:
                    throw new NotImplementedException();
            }
        }

        public static string GetExpectedResultType(Operation operation, string type)
        {
            // Unknown propagates, so an error is reported only once, where it arose.
            if (Type.IsUnknownType(type))
            {
                return "Unknown";
            }

            switch (operation)
            {
                case Operation.UnaryPlus:
                case Operation.UnaryMinus:
                    // Sign operators keep the operand type, e.g. -Length stays Length; any other
                    // type, such as String, gives "Error".
                    if (Type.IsNumericType(type))
                    {
                        return type;
                    }
                    if (Type.IsQuantityType(type))
                    {
                        return type;
                    }
                    if (Type.IsVectorType(type))
                    {
                        return type;
                    }
                    return "Error";

                case Operation.LogicalNot:
                    if (type == "Boolean")
                    {
                        return "Boolean";
                    }
                    return "Error";

                default:
                    throw new NotImplementedException();
            }
        }

        private static string GetLogicalResultType(string leftType, string rightType)
        {
            // Both operands must be Boolean; e.g. Integer and Boolean gives "Error".
            if ((leftType == "Boolean") && (rightType == "Boolean"))
            {
                return "Boolean";
            }
            return "Error";
        }

        private static string GetEqualityResultType(string leftType, string rightType)
        {
            if ((Type.IsNumericType(leftType)) && (Type.IsNumericType(rightType)))
            {
                return "Boolean";
            }
            if ((leftType == "Boolean") && (rightType == "Boolean"))
            {
                return "Boolean";
            }
            if ((leftType == "String") && (rightType == "String"))
            {
                return "Boolean";
            }
            // Quantities compare only with the same quantity: Length == Length is Boolean, Length
            // == Time is "Error".
            if ((Type.IsQuantityType(leftType)) && (Type.IsQuantityType(rightType)) && (leftType == rightType))
            {
                return "Boolean";
            }
            // An object may be compared with None, but only with None on the right.
            if ((Type.IsObjectType(leftType)) && (rightType == "None"))
            {
                return "Boolean";
            }
            if ((leftType == "Polymorphic") && (Type.IsQuantityType(rightType)))
            {
                return "Boolean";
            }
            if ((Type.IsObjectType(leftType)) && (Type.IsObjectType(rightType)))
            {
                return "Boolean";
            }

            if ((Type.IsVectorType(leftType)) && (Type.IsVectorType(rightType)))
            {
                return "Boolean";
            }
            // Polymorphic matches String or Integer on either side, e.g. Integer == Polymorphic
            // passes through the check below.
            if (leftType == "Polymorphic")
            {
                if (rightType == "String")
                {
                    return "Boolean";
                }
                if (rightType == "Integer")
                {
                    return "Boolean";
                }
            }
            if ((leftType == "String") || (leftType == "Integer"))
            {
                if (rightType == "Polymorphic")
                {
                    return "Boolean";
                }
            }
            return "Error";
        }

        private static string GetRelationalResultType(string leftType, string rightType)
        {
            if ((Type.IsNumericType(leftType)) && (Type.IsNumericType(rightType)))
            {
                return "Boolean";
            }
            if ((Type.IsQuantityType(leftType)) && (Type.IsQuantityType(rightType)) && (leftType == rightType))
            {
                return "Boolean";
            }
            // Any left operand except DataType may be tested against a DataType on the right.
            if ((leftType != "DataType") && (rightType == "DataType"))
            {
                return "Boolean";
            }
            if (leftType == "Polymorphic")
            {
                // A Polymorphic left operand accepts any quantity or simple type on the right.
                if ((Type.IsQuantityType(rightType)) || (Type.IsSimpleType(rightType)))
                {
                    return "Boolean";
                }
            }
            return "Error";
        }

        private static string GetAdditiveResultType(Operation operation, string leftType, string rightType) // type checking
        {
            if ((Type.IsNumericType(leftType)) && (Type.IsNumericType(rightType)))
            {
                // Mixed numbers widen, e.g. Integer + Float gives Float.
                return GreatestCommonDataType(leftType, rightType);
            }
            // String concatenation is allowed for Addition only; String - String gives "Error".
            if ((leftType == "String") && (rightType == "String") && (operation == Operation.Addition))
            {
                return "String";
            }
            // Any operand that is Temperature or DeltaTemperature lands here, and a pair that
            // matches no rule ends in "Error" rather than reaching the same-quantity rule below.
            // For example, Temperature + Temperature and DeltaTemperature - Temperature both give
            // "Error", while Temperature - Temperature gives DeltaTemperature.
            if ((leftType == "Temperature") || (leftType == "DeltaTemperature") || (rightType == "Temperature") || (rightType == "DeltaTemperature"))
            {
                if (operation == Operation.Addition)
                {
                    if ((leftType == "DeltaTemperature" && rightType == "DeltaTemperature"))
                    {
                        return "DeltaTemperature";
                    }
                    if ((leftType == "Temperature") && (rightType == "DeltaTemperature"))
                    {
                        return "Temperature";
                    }
                    if ((leftType == "DeltaTemperature") && (rightType == "Temperature"))
                    {
                        return "Temperature";
                    }
                }
                if (operation == Operation.Subtraction)
                {
                    if ((leftType == "DeltaTemperature") && (rightType == "DeltaTemperature"))
                    {
                        return "DeltaTemperature";
                    }
                    if ((leftType == "Temperature") && (rightType == "Temperature"))
                    {
                        return "DeltaTemperature";
                    }
                    if ((leftType == "Temperature") && (rightType == "DeltaTemperature"))
                    {
                        return "Temperature";
                    }
                }
                return "Error";
            }
            // Other quantities add only to the same quantity and keep it, e.g. Length + Length
            // gives Length.
            if ((Type.IsQuantityType(leftType)) && (Type.IsQuantityType(rightType)) && (leftType == rightType))
            {
                return leftType;
            }
            if (leftType == "Polymorphic")
            {
                // A Polymorphic left operand takes the right operand's type.
                if ((Type.IsQuantityType(rightType)) || (Type.IsSimpleType(rightType)))
                {
                    return rightType;
                }
            }
            if ((Type.IsVectorType(leftType)) && (Type.IsVectorType(rightType)))
            {
                return "Vector";
            }
            return "Error";
        }

        private static string GetMultiplicativeResultType(Operation operation, string leftType, string rightType)
        {
            if (operation == Operation.Multiplication)
            {
                if ((Type.IsNumericType(leftType)) && (Type.IsNumericType(rightType)))
                {
                    return GreatestCommonDataType(leftType, rightType);
                }
                // This follows the numeric check, so only Temperature itself is rejected.
                // DeltaTemperature * Integer reaches the next rules and gives DeltaTemperature.
                if ((leftType == "Temperature") || (rightType == "Temperature"))
                {
                    return "Error";
                }
                if ((Type.IsNumericType(leftType)) && (Type.IsQuantityType(rightType)))
                {
                    return rightType;
                }
                if ((Type.IsQuantityType(leftType)) && (Type.IsNumericType(rightType)))
                {
                    return leftType;
                }
                // Only the listed products are defined; any other pair, e.g. Length * Length,
                // falls past every Multiplication rule and ends in "Error".
                if ((Type.IsQuantityType(leftType)) && (Type.IsQuantityType(rightType)))
                {
                    if ((leftType == "Speed") && (rightType == "Time"))
                    {
                        return "Length";
                    }
                    if ((leftType == "Time") && (rightType == "Speed"))
                    {
                        return "Length";
                    }
                    if ((leftType == "Flow") && (rightType == "Time"))
                    {
                        return "Volume";
                    }
                    if ((leftType == "Time") && (rightType == "Flow"))
                    {
                        return "Volume";
                    }
                    if ((leftType == "AngularSpeed") && (rightType == "Time"))
                    {
                        return "Angle";
                    }
                    if ((leftType == "Time") && (rightType == "AngularSpeed"))
                    {
                        return "Angle";
                    }
                }
                // Scaling a vector by a number works in either order.
                if (((Type.IsVectorType(leftType)) && (Type.IsNumericType(rightType))) || ((Type.IsNumericType(leftType)) && (Type.IsVectorType(rightType))))
                {
                    return "Vector";
                }
            }
            if (operation == Operation.Division)
            {
                // Checked before the general numeric rule, so Integer / Integer stays Integer,
                // while Integer / Float widens to Float.
                if ((leftType == "Integer") && (rightType == "Integer"))
                {
                    return "Integer";
                }
                if ((Type.IsNumericType(leftType)) && (Type.IsNumericType(rightType)))
                {
                    return GreatestCommonDataType(leftType, rightType);
                }
                if ((leftType == "Temperature") || (rightType == "Temperature"))
                {
                    // Temperature / DeltaTemperature is the only defined case and gives a plain
                    // Float; Temperature in any other position gives "Error".
                    if ((leftType == "Temperature") && (rightType == "DeltaTemperature"))
                    {
                        return "Float";
                    }
                    return "Error";
                }
                // Dividing a quantity by a number keeps its type, e.g. Length / Integer gives
                // Length.
                if ((Type.IsQuantityType(leftType)) && (Type.IsNumericType(rightType)))
                {
                    return leftType;
                }
                if ((leftType == "Length") && (rightType == "Time"))
                {
                    return "Speed";
                }
                if ((leftType == "Volume") && (rightType == "Time"))
                {
                    return "Flow";
                }
                if ((leftType == "Angle") && (rightType == "Time"))
                {
                    return "AngularSpeed";
                }
                if ((Type.IsQuantityType(leftType)) && (Type.IsQuantityType(rightType)))
                {
                    if ((leftType == "Length") && (rightType == "Time"))
                    {
                        return "Speed";
                    }
                    if ((leftType == "Volume") && (rightType == "Time"))
                    {
                        return "Flow";
                    }
                    if ((leftType == "Angle") && (rightType == "Time"))
                    {
                        return "AngularSpeed";
                    }
                    // Dividing a quantity by the same quantity gives a dimensionless Float, e.g.
                    // Length / Length.
                    if (leftType == rightType)
                    {
                        return "Float";
                    }
                }
                // Only a vector divided by a number is defined; a number divided by a vector gives
                // "Error".
                if ((Type.IsVectorType(leftType)) && (Type.IsNumericType(rightType)))
                {
                    return "Vector";
                }
            }
            if (operation == Operation.Modulo)
            {
                if ((leftType == "Integer") && (rightType == "Integer"))
                {
                    return "Integer";
                }
                // Mixed Integer and Float give Float; other numeric pairs, e.g. with Percentage,
                // match no Modulo rule and give "Error" unless the Polymorphic rule below applies.
                if (((leftType == "Integer") && (rightType == "Float")) || ((leftType == "Float") && (rightType == "Integer")) || ((leftType == "Float") && (rightType == "Float")))
                {
                    return "Float";
                }
                if ((leftType == "Temperature") || (rightType == "Temperature"))
                {
                    return "Error";
                }
                if ((Type.IsQuantityType(leftType)) && (Type.IsNumericType(rightType)))
                {
                    return leftType;
                }
                // Any pair of quantities, apart from Temperature, keeps the left type, e.g. Length
                // % Time gives Length.
                if ((Type.IsQuantityType(leftType)) && (Type.IsQuantityType(rightType)))
                {
                    return leftType;
                }
            }
            // Reached by all three operations when no rule above returned, so a Polymorphic left
            // operand takes the right operand's quantity or simple type.
            if (leftType == "Polymorphic")
            {
                if ((Type.IsQuantityType(rightType)) || (Type.IsSimpleType(rightType)))
                {
                    return rightType;
                }
            }
            return "Error";
        }

        /// <summary>
        /// Ranks Percentage above Float above Integer and returns the higher type, e.g. Float and
        /// Percentage give Percentage. Callers first check that both arguments are numeric.
        /// </summary>
        private static string GreatestCommonDataType(string type1, string type2) // type checking
        {
            if ((type1 == "Percentage") || (type2 == "Percentage"))
            {
                return "Percentage";
            }
            if ((type1 == "Float") || (type2 == "Float"))
            {
                return "Float";
            }
            return "Integer";
        }

        /// <summary>
        /// Widens Integer to Float and returns every other type unchanged.
        /// </summary>
        public static string GetSuperSetType(string type)
        {
            if (type == "Integer")
            {
                return "Float";
            }
            return type;
        }

        /// <summary>
        /// Merges two types into one that holds both, e.g. Integer and Float give Float. None on
        /// the left yields the right type. Integer with Percentage gives "Error" because the names
        /// differ.
        /// </summary>
        public static string DetermineSuperSetType(string type1, string type2)
        {
            if ((type1 == "Integer") && (type2 == "Integer"))
            {
                return "Integer";
            }
            if ((type1 == "Integer") && (type2 == "Float"))
            {
                return "Float";
            }
            if ((type1 == "Float") && (type2 == "Integer"))
            {
                return "Float";
            }
            if ((type1 == "Float") && (type2 == "Float"))
            {
                return "Float";
            }
            if (type1 == "None")
            {
                return type2;
            }
            if (AbstractSyntaxTree.Type.IsObjectType(type1) && AbstractSyntaxTree.Type.IsObjectType(type2))
            {
                // For two object types, the right type is returned only when
                // IsObjectTypeCompatible accepts the pair; otherwise the left type wins.
                if (!AbstractSyntaxTree.Type.IsObjectTypeCompatible(type1, type2))
                {
                    return type1;
                }
                return type2;
            }
            if (type1 == type2)
            {
                return type1;
            }
            return "Error";
        }

        /// <summary>
        /// Converts a runtime value to match a widened target type: int or float becomes double,
        /// and a Quantity whose unit symbol is "%" becomes its SI value. Any other value, such as a
        /// Quantity in metres, is returned as it is.
        /// </summary>
        public static object ToSuperSetValue(System.Type targetType, object data)
        {
            if (targetType == typeof (double))
            {
                if (data is int || data is float)
                {
                    return Convert.ToDouble(data, CultureInfo.InvariantCulture);
                }
            }

            if (targetType == typeof (double) && (data is Quantity) && ((Quantity) data).Unit.UnitSymbol == "%")
            {
                return ((Quantity) data).ValueSI;
            }

            return data;
        }

        /// <summary>
        /// A double is returned as it is and a Quantity gives its SI value; any other value, such
        /// as a boxed int, throws NotImplementedException.
        /// </summary>
        public static object ConvertToFloat(object data)
        {
            if (data is double)
            {
                return data;
            }

            if (data is Quantity)
            {
                return ((Quantity) data).ValueSI;
            }

            throw new NotImplementedException();
        }

        public static bool IsAssignCompatible(string targetType, string sourceType)
        {
            // Error on either side is checked before the Unknown rule, so an Error source is
            // rejected even though Unknown is accepted.
            if ((targetType == "Error") || (sourceType == "Error"))
            {
                return false;
            }

            if ((Type.IsNumericType(targetType)) && (Type.IsNumericType(sourceType)))
            {
                // Float and Percentage targets accept any numeric source, while an Integer target
                // accepts only Integer, e.g. assigning Float to Integer returns false.
                if ((targetType == "Percentage") || (targetType == "Float"))
                {
                    return true;
                }
                if ((targetType == "Integer") && (sourceType == "Integer"))
                {
                    return true;
                }
                return false;
            }
            if ((Type.IsObjectType(targetType)) && (Type.IsObjectType(sourceType)))
            {
                return Type.IsObjectTypeCompatible(targetType, sourceType);
            }
            // An object target may be set to None.
            if ((Type.IsObjectType(targetType)) && (sourceType == "None"))
            {
                return true;
            }
            if (sourceType == "Unknown")
            {
                return true;
            }
            return (targetType == sourceType);
        }

        public static bool IsObjectAssignCompatible(TypeDenoter targetType, TypeDenoter sourceType)
        {
            if (targetType.DataType == "Error" || sourceType.DataType == "Error")
            {
                return false;
            }

            // This widens the source denoter's DataType in place, so after the call the caller's
            // Integer source reads Float.
            if (targetType.DataType == "Float")
            {
                sourceType.DataType = OperationTypeChecker.GetSuperSetType(sourceType.DataType);
            }
            if (targetType.DataType == "Object" && sourceType.DataType == "Object")
            {
                // Two object denoters match only when their string forms are equal.
                return targetType.Denoter.ToString() == sourceType.Denoter.ToString();
            }
            return (targetType.DataType == sourceType.DataType);
        }
    }
}
