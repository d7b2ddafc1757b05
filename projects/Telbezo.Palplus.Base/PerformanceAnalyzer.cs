using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Provides ability to log execution points with timestamps for performance analysis.
	/// </summary>
	/// <example>
	/// PerformanceAnalyzer for log file
	/// <code>
	/// var logFile = @"c:\Temp\Performance.txt";
	/// PerformanceAnalyzer.Enabled = true;
	/// PerformanceAnalyzer.LogFile = logFile;
	/// PerformanceAnalyzer.LogPerformancePoint("Startup");
	/// </code>
	/// </example>
	public static class PerformanceAnalyzer
	{
		/// <summary>
		/// Started when the class is initialised, so all recorded times are relative to that
		/// moment.
		/// </summary>
		private static readonly Stopwatch stopwatch = Stopwatch.StartNew();
		private static readonly List<PerformancePoint> performancePoints = new List<PerformancePoint>();
		private static string logFile = null;
		private static bool enabled = false;
		private static bool logDelta = false;


		/// <summary>
		/// Gets the statistics.
		/// </summary>
		/// <returns>Returns a <see cref="PerformanceStatistics"/>.</returns>
		public static PerformanceStatistics GetStatistics()
		{
			var pps = new List<TimeSpan>();
			foreach (var pp in performancePoints)
			{
				pps.Add(pp.RelativeTime);
			}
			return new PerformanceStatistics(pps);
		}

		/// <summary>
		/// Gets or sets the log file.
		/// </summary>
		/// <value>The log file.</value>
		public static string LogFile
		{
			get { return logFile; }
			set
			{
				// Only rooted paths that include a file name are accepted. Any existing file is
				// overwritten.
				if (!Path.IsPathRooted(value))
					throw new ArgumentException("passed value is not a valid file name");
				if (string.IsNullOrEmpty(Path.GetFileName(value)))
					throw new ArgumentException("passed value is a path without file name");
				logFile = value;
				if (File.Exists(logFile)) File.Delete(logFile);
				var sw = File.CreateText(logFile);
				sw.WriteLine("{0}: {1}", stopwatch.Elapsed, "Performance analysis file created");
				sw.Close();
			}
		}

		/// <summary>
		/// Gets or sets the Boolean value that indecates if log delta (time relatively between performance points) or absolute values.
		/// </summary>
		/// <value><c>true</c> for relative value (delta); otherwise, <c>false</c> (default).</value>
		public static bool LogDelta
		{
			get { return logDelta; }
			set { logDelta = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether analyzer is enabled.
		/// </summary>
		/// <value><c>true</c> if is enabled; otherwise, <c>false</c>.</value>
		public static bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		/// <summary>
		/// Gets or sets the write to file rate.
		/// </summary>
		/// <value>The write to file rate.</value>
		public static int WriteToFileRate { get; set; }

		/// <summary>
		/// Logs the performance point.
		/// </summary>
		/// <param name="performancePointName">Name of the performance point.</param>
		public static void LogPerformancePoint(string performancePointName)
		{
			if (!enabled)
			{
				return;
			}

			if (string.IsNullOrEmpty(performancePointName))
				throw new ArgumentException("is null or empty", "performancePointName");
			performancePoints.Add(new PerformancePoint {Name = performancePointName, RelativeTime = stopwatch.Elapsed});
			// Flushes to the file every WriteToFileRate points; a rate of 0 or less leaves the
			// points in memory.
			if (LogFile != null && WriteToFileRate > 0 && (performancePoints.Count%WriteToFileRate == 0))
				WriteToFile();
		}

		/// <summary>
		/// Writes the performance statistic to log file.
		/// </summary>
		public static void WriteToFile()
		{
			if (!enabled)
			{
				return;
			}
			if (LogFile == null)
				throw new InvalidOperationException("LogFile not set");
			var logWriter = File.AppendText(LogFile);
			if (logWriter == null)
				throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Path {0} invalid", LogFile));

			logWriter.WriteLine("Write Performance Points to file");

			// Starting from the first point makes the first delta zero.
			PerformancePoint lastPerformancePoint = performancePoints.FirstOrDefault();
			foreach (var pp in performancePoints)
			{
				if (logDelta)
				{
					logWriter.WriteLine(pp.ToString(lastPerformancePoint));
					lastPerformancePoint = pp;
				}
				else
				{
					logWriter.WriteLine(pp.ToString());
				}
			}
			// The total covers the first point to the last. An empty list gives zero because
			// default structs are used.
			logWriter.WriteLine("Total: {0}", performancePoints.LastOrDefault().RelativeTime - performancePoints.FirstOrDefault().RelativeTime);
			logWriter.Close();
			// Points are dropped after writing, so each flush covers only the points since the
			// last one.
			performancePoints.Clear();
		}

		/// <summary>
		/// Discards the collected performance points.
		/// </summary>
		public static void WriteToDebug()
		{
			if (!enabled)
			{
				return;
			}
			performancePoints.Clear();
		}

		/// <summary>
		/// Writes to string.
		/// </summary>
		/// <returns>The performance statistik a <see cref="string"/></returns>
		public static string WriteToString()
		{
			if (!enabled)
			{
				return string.Empty;
			}

			// Uses the same delta logic as WriteToFile, and also clears the collected points.
			PerformancePoint lastPerformancePoint = performancePoints.FirstOrDefault();
			var sb = new StringBuilder();
			foreach (var pp in performancePoints)
			{
				if (logDelta)
				{
					sb.AppendLine(pp.ToString(lastPerformancePoint));
					lastPerformancePoint = pp;
				}
				else
				{
					sb.AppendLine(pp.ToString());
				}
			}
			sb.AppendLine(string.Format(CultureInfo.InvariantCulture,
				"Total: {0}", performancePoints.LastOrDefault().RelativeTime - performancePoints.FirstOrDefault().RelativeTime));
			performancePoints.Clear();
			return sb.ToString();
		}

		private struct PerformancePoint
		{
			public string Name { get; set; }
			public TimeSpan RelativeTime { get; set; }

			public override string ToString()
			{
				return string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}",
				                     ToTimeSpanString(RelativeTime), RelativeTime.TotalMilliseconds, Name);
			}

			public string ToString(PerformancePoint relativeTo)
			{
				TimeSpan deltaTime = RelativeTime - relativeTo.RelativeTime;
				return string.Format(CultureInfo.InvariantCulture, "{0}\t{1}", ToTimeSpanString(deltaTime), Name);
			}

			private static string ToTimeSpanString(TimeSpan delta)
			{
				// Formats hours, minutes, seconds and the remaining ticks, for example 1.5 s gives
				// "00:00:01:5000000". Hours are not wrapped at 24.
				return string.Format(CultureInfo.InvariantCulture,
				                     "{0:00}:{1:00}:{2:00}:{3:0000000}", (long) delta.TotalHours,
				                     delta.Minutes, delta.Seconds, delta.Ticks % TimeSpan.TicksPerSecond);
			}
		}
	}
}
