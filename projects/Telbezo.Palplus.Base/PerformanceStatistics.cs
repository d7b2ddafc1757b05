using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Statistic calculations depending on performance points
	/// </summary>
	public class PerformanceStatistics
	{
		private readonly List<TimeSpan> values = new List<TimeSpan>();

		/// <summary>
		/// Initializes a new instance of the <see cref="PerformanceStatistics"/> class.
		/// </summary>
		/// <param name="values">The values.</param>
		public PerformanceStatistics(IEnumerable<TimeSpan> values)
		{
			if (values == null)
			{
				throw new ArgumentNullException("values");
			}
			this.values.AddRange(values);
		}

		/// <summary>
		/// Gets the median.
		/// </summary>
		/// <returns></returns>
		public TimeSpan GetMedian()
		{
			// A single value is returned directly. An empty list throws, because it indexes or
			// divides by zero.
			if (values.Count == 1)
			{
				return values[0];
			}
			var sorted = new List<TimeSpan>(values);
			sorted.Sort();
			// With an even count, the two middle values are averaged: 2, 4, 6 and 8 give 5.
			if (values.Count%2 == 0)
			{
				var middleU = sorted[sorted.Count/2 - 1];
				var middleO = sorted[sorted.Count/2];
				return new TimeSpan((middleU.Ticks + middleO.Ticks)/2);
			}
			return sorted[sorted.Count/2];
		}

		/// <summary>
		/// Gets the average.
		/// </summary>
		/// <returns></returns>
		public TimeSpan GetAverage()
		{
			if (values.Count == 1)
			{
				return values[0];
			}
			return new TimeSpan((long) Math.Round(GetAverageTicks()));
		}

		/// <summary>
		/// Gets the average in ticks.
		/// </summary>
		/// <returns></returns>
		public double GetAverageTicks()
		{
			if (values.Count == 1)
			{
				return values[0].Ticks;
			}
			var sum = TimeSpan.Zero;
			foreach (var ts in values)
			{
				sum += ts;
			}
			// The average is taken in double ticks, so it can have a fraction that GetAverage
			// later rounds.
			return ((double) sum.Ticks)/values.Count;
		}

		/// <summary>
		/// Gets the standard deviation.
		/// </summary>
		/// <returns></returns>
		public TimeSpan GetStandardDeviation()
		{
			return new TimeSpan((long) Math.Round(GetStandardDeviationTicks()));
		}

		/// <summary>
		/// Gets the standard deviation in Ticks
		/// </summary>
		/// <returns></returns>
		public double GetStandardDeviationTicks()
		{
			if (values.Count == 1)
			{
				return 0;
			}
			var average = GetAverageTicks();
			double sd = 0;
			foreach (var ts in values)
			{
				double tmp = ts.Ticks - average;
				tmp *= tmp;
				sd += tmp;
			}
			// Sample standard deviation with n-1. For example 2 and 4 give sqrt(2).
			return Math.Sqrt(sd/(values.Count - 1));
		}

		/// <summary>
		/// Gets the maximum.
		/// </summary>
		/// <returns></returns>
		public TimeSpan GetMaximum()
		{
			// Enumerable.Max throws InvalidOperationException on an empty list.
			return values.Max();
		}

		/// <summary>
		/// Gets the minimum.
		/// </summary>
		/// <returns></returns>
		public TimeSpan GetMinimum()
		{
			return values.Min();
		}
	}
}
