using System;

namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// Numeric comparisons with the tolerance of the machine: two values are equal when they differ
    /// by at most <see cref="DefaultNumericalPrecision"/>, relative to the larger magnitude once it
    /// exceeds 1 (values are SI values, e.g. metres).
    /// </summary>
    public static class Machine
    {
        /// <summary>
        /// The default tolerance of numeric comparisons.
        /// </summary>
        public const double DefaultNumericalPrecision = 1e-9;

        /// <summary>
        /// Tells whether <paramref name="a"/> and <paramref name="b"/> are equal within the tolerance.
        /// </summary>
        public static bool Equal(double a, double b)
        {
            if (a == b) return true;
            double scale = Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
            return Math.Abs(a - b) <= DefaultNumericalPrecision * scale;
        }

        /// <summary>
        /// Tells whether <paramref name="value"/> is zero within the tolerance.
        /// </summary>
        public static bool IsZero(double value)
        {
            return Math.Abs(value) <= DefaultNumericalPrecision;
        }

        /// <summary>
        /// <paramref name="a"/> is less than <paramref name="b"/> and not equal within the tolerance.
        /// </summary>
        public static bool LessThan(double a, double b)
        {
            return a < b && !Equal(a, b);
        }

        /// <summary>
        /// <paramref name="a"/> is less than <paramref name="b"/> or equal within the tolerance.
        /// </summary>
        public static bool LessThanOrEqual(double a, double b)
        {
            return a < b || Equal(a, b);
        }

        /// <summary>
        /// <paramref name="a"/> is greater than <paramref name="b"/> and not equal within the tolerance.
        /// </summary>
        public static bool GreaterThan(double a, double b)
        {
            return a > b && !Equal(a, b);
        }

        /// <summary>
        /// <paramref name="a"/> is greater than <paramref name="b"/> or equal within the tolerance.
        /// </summary>
        public static bool GreaterThanOrEqual(double a, double b)
        {
            return a > b || Equal(a, b);
        }
    }
}
