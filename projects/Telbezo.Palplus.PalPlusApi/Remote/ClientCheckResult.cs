namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The answer of a robot when a client checks whether it may connect with a role.
	/// </summary>
	public enum ClientCheckResult
	{
		/// <summary>
		/// The client may connect.
		/// </summary>
		NoError,

		/// <summary>
		/// Another client is connected with the same role.
		/// </summary>
		RoleInUse,

		/// <summary>
		/// The protocol version of the client does not fit the robot.
		/// </summary>
		IncompatibleVersion
	}
}
