namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The transports over which a client reaches the remote services of a robot.
	/// </summary>
	public enum TransportProtocol
	{
		/// <summary>
		/// SOAP over HTTP (the transport of the web service contracts).
		/// </summary>
		Http = 0,

		/// <summary>
		/// The WCF web service transport; the same as <see cref="Http"/>.
		/// </summary>
		Wcf = Http,

		/// <summary>
		/// WCF over TCP (net.tcp).
		/// </summary>
		Tcp = 1,

		/// <summary>
		/// The name the connect dialog uses for <see cref="Tcp"/>.
		/// </summary>
		NetTcp = Tcp,

		/// <summary>
		/// WCF over a named pipe on the local machine (net.pipe).
		/// </summary>
		NamedPipe = 2,

		/// <summary>
		/// Short name of <see cref="NamedPipe"/>.
		/// </summary>
		Named = NamedPipe
	}
}
