namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The state of the communication channel to the remote services (the states of a WCF communication
	/// object).
	/// </summary>
	public enum ChannelState
	{
		/// <summary>
		/// The channel has been created but not opened.
		/// </summary>
		Created,

		/// <summary>
		/// The channel is being opened.
		/// </summary>
		Opening,

		/// <summary>
		/// The channel is open.
		/// </summary>
		Open,

		/// <summary>
		/// The channel is being closed.
		/// </summary>
		Closing,

		/// <summary>
		/// The channel is closed.
		/// </summary>
		Closed,

		/// <summary>
		/// The channel failed and cannot be used any more.
		/// </summary>
		Faulted
	}
}
