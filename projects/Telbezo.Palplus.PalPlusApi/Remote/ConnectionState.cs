namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The state of the connection of a client to the remote services of a robot.
	/// </summary>
	public enum ConnectionState
	{
		/// <summary>
		/// Not connected.
		/// </summary>
		Disconnected,

		/// <summary>
		/// The connection is being opened.
		/// </summary>
		Connecting,

		/// <summary>
		/// The connection is open.
		/// </summary>
		Connected,

		/// <summary>
		/// The client is being initialized over the new connection (configuration, event channel).
		/// </summary>
		Initializing,

		/// <summary>
		/// The connection is open and the services are ready to use.
		/// </summary>
		Available,

		/// <summary>
		/// The connection was lost unexpectedly.
		/// </summary>
		ConnectionLost,

		/// <summary>
		/// A lost connection is being opened again.
		/// </summary>
		Reconnecting,

		/// <summary>
		/// The client is being initialized again after a reconnection.
		/// </summary>
		Reinitializing,

		/// <summary>
		/// The services are simulated; there is no robot behind them.
		/// </summary>
		Simulating
	}
}
