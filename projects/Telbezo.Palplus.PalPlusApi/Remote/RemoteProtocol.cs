namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The names and the protocol information of the machine web service, shared by its clients and by the
	/// robot that serves it.
	/// </summary>
	public static class RemoteProtocol
	{
		/// <summary>
		/// The name of the machine web service in its endpoint address (see <see cref="ITransportFactory.GetEndpointUri"/>).
		/// </summary>
		public const string MachineServiceName = "PalPlusMachineWebservice";

		/// <summary>
		/// The path of the event channel of the machine web service (net.tcp, duplex).
		/// </summary>
		public const string EventServiceName = "PalPlusMachineEvents";

		/// <summary>
		/// Gets the protocol information of this version (see <see cref="ProtocolInformationWrapper"/>): the
		/// protocol version and the code of the protocol features it supports. Client and machine exchange it
		/// when a client session opens; the client uses the features both support.
		/// </summary>
		public static string[] GetProtocolInformation()
		{
			return ProtocolFeaturesManager.GetDefaultWrapper().ToArray();
		}
	}
}
