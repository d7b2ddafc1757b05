namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Whether a remote client keeps a local copy of the machine configuration.
	/// </summary>
	public enum ConfigurationMirroringMode
	{
		/// <summary>
		/// Every read goes to the robot.
		/// </summary>
		None,

		/// <summary>
		/// The client keeps a copy of the machine configuration, reads from it, and updates it from the
		/// change events of the robot.
		/// </summary>
		Full
	}
}
