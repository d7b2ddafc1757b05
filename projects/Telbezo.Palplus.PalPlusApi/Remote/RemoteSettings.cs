namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Settings of the remote services that a client creates.
	/// </summary>
	public class RemoteSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RemoteSettings"/> class with configuration
		/// mirroring on.
		/// </summary>
		public RemoteSettings()
		{
			UseConfigurationMirroring = ConfigurationMirroringMode.Full;
		}

		/// <summary>
		/// Gets or sets whether the client keeps a local copy of the machine configuration.
		/// </summary>
		public ConfigurationMirroringMode UseConfigurationMirroring { get; set; }
	}
}
