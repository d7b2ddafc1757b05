namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Enables the formatting of key value pairs of an given objects.
    /// </summary>
    public class KeyValueFormatter
    {
        /// <summary>
        /// This expression finds matches that contains a syntax like this:
        /// MoveTo gets {FinalPosition} very fast!
        /// or if there are paramters, e.g.:
        /// MoveTo gets {FinalPosition} with {Speed:E4,FORMATXY} very fast!
        /// </summary>
        /// <remarks>
        /// This expression doesn't take care for {} chars in the pattern e.g.:
        /// MoveTo gets {Final{{{}Position} very fast!
        /// or
        /// MoveTo gets {Final{{{}Position with {Speed:E4,FORMATXY} very fast!
        /// </remarks>
        private static readonly Regex regex = new Regex("({)([^}]+)(})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private readonly string formatString;

        /// <summary>
        /// Matches are computed once per format string and reused for every Format call.
        /// </summary>
        private readonly MatchCollection matches;
        
        private readonly IFormatProvider formatProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueFormatter"/> class.
        /// </summary>
        /// <param name="formatString">
        /// The pattern to match.
        /// </param>
        /// <param name="formatProvider">
        /// The format provider.
        /// </param>
        public KeyValueFormatter(string formatString, IFormatProvider formatProvider)
        {
            if (formatString == null)
            {
                throw new ArgumentNullException("formatString");
            }

            this.formatString = formatString;
            // A null provider falls back to the culture current at construction time.
            this.formatProvider = formatProvider ?? CultureInfo.CurrentCulture;
            this.matches = regex.Matches(this.formatString);
        }

        /// <summary>
        /// Format any value, found by key value, and return a formatting result.
        /// </summary>
        /// <param name="formattable">
        /// The object which may return the associated value by the specified key.
        /// </param>
        /// <returns>
        /// The formatted result.
        /// </returns>
        public string Format(IKeyValueFormattable formattable)
        {
            return FormatInternal(this.matches, this.formatString, formattable, this.formatProvider);
        }

        /// <summary>
        /// Extracts occurences of variables in a {} syntax and resolves them.
        /// </summary>
        /// <param name="format">
        /// The string with the possible variables.
        /// </param>
        /// <param name="formattable">
        /// The formattable object.
        /// </param>
        /// <param name="formatProvider">
        /// The format provider.
        /// </param>
        /// <returns>
        /// A formatted string with resolved variables.
        /// </returns>
        public static string Format(string format, IKeyValueFormattable formattable, IFormatProvider formatProvider)
        {
            if (format == null)
            {
                throw new ArgumentNullException("format");
            }

            if (formattable == null)
            {
                throw new ArgumentNullException("formattable");
            }

            return FormatInternal(regex.Matches(format), format, formattable, formatProvider ?? CultureInfo.CurrentCulture);
        }

        private static string FormatInternal(MatchCollection matches, string format, IKeyValueFormattable formattable, IFormatProvider formatProvider)
        {
            StringBuilder result = new StringBuilder();
            int position = 0;

            // we found 'variables', replace them with the specified content
            foreach (Match match in matches)
            {
                // need to remove {}
                Group group = match.Groups[2];
                // The minus one skips the opening brace, so this is the literal text between the
                // previous placeholder and this one.
                int length = group.Index - position - 1;
                result.Append(format.Substring(position, length));

                // Split the key:fieldFormat pair
                string key;
                string fieldFormat = string.Empty;
                // Only the first colon splits key from format, so "{Time:hh:mm}" gives key "Time"
                // and format "hh:mm".
                int formatSeperator = group.Value.IndexOf(":");
                if (formatSeperator == -1)
                {
                    key = group.Value;
                }
                else
                {
                    key = group.Value.Substring(0, formatSeperator);
                    fieldFormat = group.Value.Substring(formatSeperator + 1);
                }

                // Replace 'key' with the formatted value
                string json = formattable.FormatValue(key, fieldFormat, formatProvider);
                // A null result keeps the placeholder as written, so unknown keys stay visible in
                // the output.
                if (json != null)
                {
                    result.Append(json);
                }
                else
                {
                    // Not found: Do not replace the matched key
                    result.Append("{");
                    result.Append(group.Value);
                    result.Append("}");
                }

                // The plus one skips the closing brace; for "a {X} b" the next literal starts at
                // index 5.
                position = group.Index + group.Length + 1;
            }

            // append remaining
            if (position < format.Length)
            {
                result.Append(format.Substring(position));
            }

            return result.ToString();
        }
    }
}
