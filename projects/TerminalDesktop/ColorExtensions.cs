using System;
using System.Drawing;

namespace Telbezo.Palplus.LocalTerminal
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Converts a Color object to HSV consisting of hue, saturation and value.
        /// </summary>
        /// <param name="color">
        /// The color object to convert.
        /// </param>
        /// <param name="hue">
        /// The hue value as degrees from 0 to 360.
        /// </param>
        /// <param name="saturation">
        /// The saturation as a value from 0 (gray) to 1 (pure).
        /// </param>
        /// <param name="value">
        /// The value as a value from 0 (dark) to 1 (bright).
        /// </param>
        public static void ToHsv(this Color color, out double hue, out double saturation, out double value)
        {
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            int min = Math.Min(color.R, Math.Min(color.G, color.B));

            // GetHue returns 0 for grays, where red, green and blue are equal.
            hue = color.GetHue();
            // Black has max 0, so saturation is 0 instead of a division by zero. Example: (255,
            // 128, 0) gives hue about 30.1, saturation 1, value 1.
            saturation = (max == 0)
                ? 0
                : 1d - (1d * min / max);
            value = max / 255d;
        }
 
        /// <summary>
        /// Converts an HSV color to a Color object.
        /// </summary>
        /// <param name="hue">
        /// The hue value in degrees from 0 to 360.
        /// </param>
        /// <param name="saturation">
        /// The saturation as a value from 0 (gray) to 1 (pure).
        /// </param>
        /// <param name="value">
        /// The value as a value from 0 (dark) to 1 (bright).
        /// </param>
        public static Color FromHsv(double hue, double saturation, double value)
        {
            // Sector of the colour wheel, 0 to 5; a hue of 360 wraps to sector 0.
            int hi = Convert.ToInt32(Math.Floor(hue / 60)) % 6;

            double f = hue / 60 - Math.Floor(hue / 60);

            value = value * 255;

            // Convert.ToInt32 rounds halves to even. Example: hue 30, saturation 1, value 1 gives
            // sector 0, f 0.5, t 127.5 rounded to 128, so the result is (255, 128, 0). Channels
            // are not clamped, so saturation or value outside 0 to 1 makes FromArgb throw.
            int v = Convert.ToInt32(value);
            var p = Convert.ToInt32(value * (1 - saturation));
            var q = Convert.ToInt32(value * (1 - f * saturation));
            var t = Convert.ToInt32(value * (1 - (1 - f) * saturation));

            if (hi == 0)
            {
                return Color.FromArgb(v, t, p);
            }
            else if (hi == 1)
            {
                return Color.FromArgb(q, v, p);
            }
            else if (hi == 2)
            {
                return Color.FromArgb(p, v, t);
            }
            else if (hi == 3)
            {
                return Color.FromArgb(p, q, v);
            }
            else if (hi == 4)
            {
                return Color.FromArgb(t, p, v);
            }
            else
            {
                return Color.FromArgb(v, p, q);
            }
        }
    }
}
