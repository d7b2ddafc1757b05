using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// The owner of a <see cref="RouterService"/> (a client connected to a robot that serves the robot's services
	/// to further clients): it gives the transports on both sides of the router.
	/// </summary>
	public interface IRoutingController
	{
		/// <summary>
		/// Gets the transport the clients of the router use to reach it.
		/// </summary>
		ITransportFactory GetIncomingTransport();

		/// <summary>
		/// Gets the transport the router uses to reach the robot (that of the owner's own connection).
		/// </summary>
		ITransportFactory GetOutgoingTransport();
	}
}
