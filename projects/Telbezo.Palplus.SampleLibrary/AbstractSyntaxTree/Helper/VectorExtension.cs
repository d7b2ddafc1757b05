/*
 * Gives script code access to the X, Y and Z parts of a Vector, chosen by member name, together
 * with each part's data type. A part whose unit has a non-empty symbol is returned as its Quantity
 * and typed through Type.GetQuantityDataType. A part without a unit symbol is returned as its
 * plain ValueUnit number and typed "Float". Unknown names give null and "Error".
 */
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    internal static class VectorExtension
    {
        /// <summary>
        /// Names are case-sensitive, so "x" returns null.
        /// </summary>
        public static object GetMemberValue(this Vector vector, string member)
        {
            switch (member)
            {
                case "X":
                    // For example, X with unit symbol "mm" returns the Quantity object; with an
                    // empty symbol it returns just the number.
                    if (vector.UnitX.UnitSymbol != string.Empty)
                    {
                        return vector.QuantityX;
                    }

                    return vector.QuantityX.ValueUnit;
                case "Y":
                    if (vector.UnitY.UnitSymbol != string.Empty)
                    {
                        return vector.QuantityY;
                    }

                    return vector.QuantityY.ValueUnit;
                case "Z":
                    if (vector.UnitZ.UnitSymbol != string.Empty)
                    {
                        return vector.QuantityZ;
                    }

                    return vector.QuantityZ.ValueUnit;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the same unit-symbol test as GetMemberValue, so a "Float" type is always paired
        /// with the plain number that method returns.
        /// </summary>
        public static string GetMemberDataType(this Vector vector, string member)
        {
            switch (member)
            {
                case "X":
                    if (vector.UnitX.UnitSymbol != string.Empty)
                    {
                        return Type.GetQuantityDataType(vector.QuantityX);
                    }

                    return "Float";
                case "Y":
                    if (vector.UnitY.UnitSymbol != string.Empty)
                    {
                        return Type.GetQuantityDataType(vector.QuantityY);
                    }

                    return "Float";
                case "Z":
                    if (vector.UnitZ.UnitSymbol != string.Empty)
                    {
                        return Type.GetQuantityDataType(vector.QuantityZ);
                    }

                    return "Float";
                default:
                    // Unknown members give the string "Error" rather than null.
                    return "Error";
            }
        }
    }
}
