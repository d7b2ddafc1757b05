using System;
using System.Globalization;

namespace Telbezo.Palplus.Integration.Controls.Infrastructure
{
    /// <summary>
    /// Texts of times and durations shown in the overlapping chart.
    /// </summary>
    public static class TimingUtils
    {
        /// <summary>
        /// Time of day, e.g. "14:05:09" (in the long time format of the current culture).
        /// </summary>
        public static string FormatTime(DateTime time)
        {
            return time.ToString("T", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A duration in words, e.g. "45 s", "2 min 5 s", "1 h 2 min 5 s".
        /// </summary>
        public static string FormatSeconds(int seconds)
        {
            var span = TimeSpan.FromSeconds(seconds);
            if (span.TotalHours >= 1)
            {
                return string.Format(CultureInfo.CurrentCulture, "{0} h {1} min {2} s", (int)span.TotalHours, span.Minutes, span.Seconds);
            }
            if (span.TotalMinutes >= 1)
            {
                return string.Format(CultureInfo.CurrentCulture, "{0} min {1} s", span.Minutes, span.Seconds);
            }
            return string.Format(CultureInfo.CurrentCulture, "{0} s", seconds);
        }

        /// <summary>
        /// Elapsed time as hours:minutes:seconds, e.g. 3725 gives "1:02:05"; the hours are not
        /// limited to a day.
        /// </summary>
        public static string GetTimeFromSeconds(int seconds)
        {
            var span = TimeSpan.FromSeconds(seconds);
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}:{2:00}:{3:00}",
                span < TimeSpan.Zero ? "-" : string.Empty, Math.Abs((int)span.TotalHours), Math.Abs(span.Minutes), Math.Abs(span.Seconds));
        }
    }
}
