/*
 * Lowercases only the first character, using the invariant culture. Null or empty input returns an
 * empty string; for example, "Sample" becomes "sample" and "ABC" becomes "aBC".
 */
using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    internal static class StringExtension
    {
        public static string ToLowerFirstLetter(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }

            char[] letters = source.ToCharArray();
            letters[0] = char.ToLower(letters[0], CultureInfo.InvariantCulture);
            return new string(letters);
        }
    }
}
