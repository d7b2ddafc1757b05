/*
 * Small helpers: a test for four fixed-needle syringe body types, a two-letter code for each
 * needle point style, and invariant-culture number parsing that returns false instead of throwing
 * on bad format or overflow.
 */
using System;
using System.Globalization;

namespace Telbezo.Palplus.Base
{
    public static class ExtensionMethodsAndUtilities
    {
        public static bool IsFixNeedle(this SyringeBodyType type)
        {
            return type.Equals(SyringeBodyType.LiqFixNdl) || type.Equals(SyringeBodyType.HsFixNdl) || type.Equals(SyringeBodyType.SidePortFixNdl) || type.Equals(SyringeBodyType.GstLiqFixNdl);
        }

        public static string GetSymbol(this PointStyle pointStyle)
        {
            switch (pointStyle)
            {
                case PointStyle.Conical:
                    return "CO";
                case PointStyle.Flat:
                    return "FL";
                case PointStyle.SidePort:
                    return "SP";
                case PointStyle.StepNeedle:
                    return "ST";
                default:
                    // Any other point style, including a value outside the named cases, maps to an
                    // empty string.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Under the invariant culture "1.5" parses but "1,5" fails, and a failure leaves NaN in
        /// result.
        /// </summary>
        public static bool TryParse(string doubleAsString, out double result)
        {
            try
            {
                result = double.Parse(doubleAsString, CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            result = double.NaN;
            return false;
        }

        public static bool TryParse(string intAsString, out int result)
        {
            try
            {
                result = int.Parse(intAsString, CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            // int.MinValue is itself parseable, so callers must check the return value rather than
            // the result.
            result = int.MinValue;
            return false;
        }
    }
}
