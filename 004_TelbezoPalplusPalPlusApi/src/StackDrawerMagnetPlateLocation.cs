namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Where the magnet plate of a stack drawer is.
	/// </summary>
	public enum StackDrawerMagnetPlateLocation
	{
		Left,
		Right,

		/// <summary>
		/// On the magnet plate position.
		/// </summary>
		Magnetplate,

		/// <summary>
		/// On the sample carrier position.
		/// </summary>
		Samplecarrier,
	}
}
