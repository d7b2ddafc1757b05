using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// An event that happened while activities ran (e.g. "WaitOverlap"), reported to the machine.
	/// </summary>
	public class ActivityEventData
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="name">The name of the event.</param>
		/// <param name="time">When the event happened.</param>
		public ActivityEventData(string name, DateTime time)
		{
			Name = name;
			Time = time;
		}

		public string Name { get; private set; }

		public DateTime Time { get; private set; }
	}
}
