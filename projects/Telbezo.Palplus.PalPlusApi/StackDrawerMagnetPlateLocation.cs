namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Where the magnet plate of a stack drawer is.
	/// </summary>
	public enum StackDrawerMagnetPlateLocation
	{
		/// <summary>
		/// On the right-hand side (the drawer's MagnetPlateLocation code 0).
		/// </summary>
		Right = 0,

		/// <summary>
		/// On the left-hand side (code 1).
		/// </summary>
		Left = 1,

		/// <summary>
		/// On the magnet plate position (code 0, the right-hand side).
		/// </summary>
		Magnetplate = Right,

		/// <summary>
		/// On the sample carrier position (code 1, the left-hand side).
		/// </summary>
		Samplecarrier = Left,
	}
}
