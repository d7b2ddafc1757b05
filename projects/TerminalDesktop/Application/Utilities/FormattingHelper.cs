namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;
    using System.Drawing;
    using System.Text;

    /// <summary>
    /// The formatting helper.
    /// </summary>
    internal static class FormattingHelper
    {
        /// <summary>
        /// The trim marker.
        /// </summary>
        public const string TRIM_MARKER = "..";

        /// <summary>
        /// Removes $Description$ string from the given string.
        /// </summary>
        /// <param name="descriptionName">The description name.</param>
        /// <returns>String without $Description$.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="descriptionName"/> is <see langword="null"/>.</exception>
        public static string RemoveDescriptionString(this string descriptionName)
        {
            if (descriptionName == null)
            {
                throw new ArgumentNullException("descriptionName");
            }

            // Removes every occurrence of "Description", not only a prefix or suffix;
            // "DescriptionDescription" becomes empty.
            return descriptionName.Replace("Description", string.Empty);
        }

        /// <summary>
        /// Removes the plural ending of a given string.
        /// </summary>
        /// <param name="name">
        /// The name to be transformed.
        /// </param>
        /// <returns>
        /// The given input string without the last sign, if it was 's'.
        /// </returns>
        /// <exception cref="ArgumentNullException">The argument <paramref name="name"/> is <see langword="null"/>.</exception>
        public static string RemovePluralEnding(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // Whitespace is trimmed first, so "Vials " becomes "Vial".
            StringBuilder converter = new StringBuilder(name.Trim());

            // A single "s" is kept, so the result is never emptied.
            if (converter.Length > 1)
            {
                // Only lowercase 's' counts; "VIALS" stays unchanged.
                if (converter[converter.Length - 1].Equals('s'))
                {
                    converter.Remove(converter.Length - 1, 1);
                }
            }

            return converter.ToString();
        }

        /// <summary>
        /// Trims the given string to the fixed length an append the trime marker ...
        /// </summary>
        /// <param name="source">
        /// The source string.
        /// </param>
        /// <param name="length">
        /// The fixed length.
        /// </param>
        /// <param name="marker">
        /// The marker to be appended after cutting of the string, e.g. "..." or ".."
        /// </param>
        /// <returns>
        /// Trimmed and appended string as new string.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="source"/> was <see langword="null"/>. 
        /// The parameter <paramref name="marker"/> was <see langword="null"/>.
        /// </exception>
        public static string TrimString(this string source, int length, string marker)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (marker == null)
            {
                throw new ArgumentNullException("marker");
            }
            
            // Strings already within the length come back untouched, without a marker.
            if (source.Length <= length)
            {
                return source;
            }

            // The result is exactly length characters, for example "Temperature" with length 6 and
            // ".." gives "Temp..". A length shorter than the marker makes Substring throw.
            return source.Substring(0, length - marker.Length) + marker;
        }

        /// <summary>
        /// Trims the given string to the fixed length an append the trime marker ...
        /// </summary>
        /// <remarks>
        /// Same like <see cref="TrimString(string,int,string)"/> with a length parameter, but it always uses ".." instead of adding a other marker.
        /// </remarks>
        /// <param name="source">
        /// The source string.
        /// </param>
        /// <param name="length">
        /// The fixed length.
        /// </param>
        /// <returns>
        /// Trimmed and appended string as new string.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="source"/> was <see langword="null"/>. 
        /// </exception>
        public static string TrimString(this string source, int length)
        {
            return TrimString(source, length, TRIM_MARKER);
        }

        /// <summary>
        /// Measures the width of the string and trims the last 2 characters if necessary.
        /// </summary>
        /// <param name="graphics">
        /// The graphics
        /// </param>
        /// <param name="source">
        /// The source string that might be trimmed.
        /// </param>
        /// <param name="font">
        /// The font that will be used by the trim process.
        /// </param>
        /// <param name="width">
        /// The max width in px.
        /// </param>
        /// <returns>
        /// The trimmed string.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="graphics"/> was <see langword="null"/>.
        /// The <paramref name="source"/> was <see langword="null"/>.
        /// The <paramref name="font"/> was <see langword="null"/>.
        /// </exception>
        public static string TrimString(Graphics graphics, string source, Font font, int width)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (font == null)
            {
                throw new ArgumentNullException("font");
            }

            string substring = string.Copy(source);
            // Widths are rounded down to whole pixels by ToSize.
            Size sizeNeeded = graphics.MeasureString(substring, font).ToSize();

            // Text is trimmed when it is exactly as wide as the limit, not only when wider.
            if (sizeNeeded.Width < width)
            {
                return substring;
            }

            Size positionMarkerSize = graphics.MeasureString(TRIM_MARKER, font).ToSize();

            // Remove the last two characters to make room for the trim marker
            substring = substring.Substring(0, Math.Max(0, substring.Length - 2));

            // The loop re-measures after each removed character until text plus marker fit; the
            // first pass still uses the untrimmed width.
            while (substring.Length > 0 && sizeNeeded.Width > width - positionMarkerSize.Width)
            {
                // Shrinking stops at an empty string, leaving only the marker.
                substring = substring.Substring(0, substring.Length - 1);
                sizeNeeded = graphics.MeasureString(substring, font).ToSize();
            }

            substring += TRIM_MARKER;

            return substring;
        }
    }
}
