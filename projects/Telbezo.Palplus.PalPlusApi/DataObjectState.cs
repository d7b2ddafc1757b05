namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The state of a machine object on the machine.
	/// </summary>
	public enum DataObjectState
	{
		/// <summary>
		/// The state is not known.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// The object is installed and works.
		/// </summary>
		Ok = 1,

		/// <summary>
		/// The object is configured but not installed.
		/// </summary>
		NotInstalled = 2,

		/// <summary>
		/// The object reports an error.
		/// </summary>
		Error = 3,
	}
}
