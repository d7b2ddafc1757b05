using System;
using System.Globalization;
using Telbezo.Palplus.Base.Performance;
using NLog;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Logging class for performance measurements of different operations.
	/// Target is to measure calculation times especialy for a single planning roundtrip.
	/// Additionally the ticks are getting logged
	/// TimeSpan
	/// PerformanceCounter
	/// Absolute Time
	/// </summary>
	public class PerformanceLogger
	{
		private static readonly Logger performanceLogger = LogManager.GetLogger("Telbezo.Palplus.Base.PerformanceLogger");
		/// <summary>
		/// Static, so the header is written at most once per process.
		/// </summary>
		private static bool headerWritten = false;

		private PerformanceLogger()
		{
		}

		/// <summary>
		/// Logs to the especial performance Logger with current time of day.
		/// Helpful for simplifing the find of correlation log times.
		/// </summary>
		/// <param name="key">The identifier for the log entry.</param>
		/// <param name="comment">Additional comment - or 'null' if nothing to log.</param>
		public static void LogAbsoluteTime(string key, string comment)
		{
			WriteHeader();
			var current = DateTime.Now;
			// Columns follow the header; the relative time column is left empty here.
			performanceLogger.Debug(string.Format(CultureInfo.InvariantCulture, "\t{0}\t{1}\t\t{2}\t{3}", key, current.ToLongTimeString(), Environment.TickCount, comment));
		}

		/// <summary>
		/// Logs time span to the especial performance Logger.
		/// </summary>
		/// <param name="key">The identifier for the log entry.</param>
		/// <param name="comment">Additional comment - or 'null' if nothing to log.</param>
		/// <param name="timespan">The time to log.</param>
		public static void LogTimeSpan(string key, string comment, TimeSpan timespan)
		{
			WriteHeader();
			// The absolute time column is left empty for time spans.
			performanceLogger.Debug(string.Format(CultureInfo.InvariantCulture, "\t{0}\t\t{1}\t{2}\t{3}", key, timespan.TotalMilliseconds, Environment.TickCount, comment));
		}

		/// <summary>
		/// Logs a performance counter reading to the especial performance Logger.
		/// </summary>
		/// <param name="reading">The reading to log.</param>
		/// <param name="comment">Additional comment - or 'null' if nothing to log.</param>
		public static void LogPerformanceCounter(PerformanceReading reading, string comment)
		{
			WriteHeader();
			performanceLogger.Debug(string.Format(CultureInfo.InvariantCulture, "\t{0}\t{1}\t\t{2}\t{3}", reading.PerformanceCounter.Name, reading.Value, Environment.TickCount, comment));
		}

		private static void WriteHeader()
		{
			if (!headerWritten)
			{
				performanceLogger.Debug("\tKey\tAbsolute Time\tRelative Time [ms]\tTicks [ms]\tComment");
				headerWritten = true;
			}
		}
	}
}
