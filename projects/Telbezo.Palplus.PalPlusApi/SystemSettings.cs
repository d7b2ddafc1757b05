namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The system settings of a machine.
	/// </summary>
	public class SystemSettings
	{
		public SystemSettings()
		{
			Network = new NetworkSettings();
		}

		/// <summary>
		/// The name of the machine.
		/// </summary>
		public string DeviceName { get; set; }

		/// <summary>
		/// The culture name for formats, e.g. "de-CH".
		/// </summary>
		public string Culture { get; set; }

		/// <summary>
		/// The culture name for texts, e.g. "en".
		/// </summary>
		public string UICulture { get; set; }

		/// <summary>
		/// The id of the time zone.
		/// </summary>
		public string TimeZone { get; set; }

		/// <summary>
		/// True to switch to daylight saving time automatically.
		/// </summary>
		public bool AutoDst { get; set; }

		public NetworkSettings Network { get; set; }
	}
}
