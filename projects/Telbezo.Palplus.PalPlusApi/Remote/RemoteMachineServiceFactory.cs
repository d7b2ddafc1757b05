using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// The service factory of a robot reached over the network: one <see cref="RemotePalPlusMachineService"/>
	/// serves as its remote, data, control, execution, status and maintenance service; the factory also provides
	/// the data logging mediator of the client.
	/// </summary>
	internal sealed class RemoteMachineServiceFactory : ServiceFactoryBase
	{
		/// <summary>
		/// Creates the services of a remote robot.
		/// </summary>
		/// <param name="protocol">The transport to the robot.</param>
		/// <param name="clientId">The id of the client.</param>
		/// <param name="settings">The settings; null for the defaults.</param>
		/// <exception cref="PlatformNotSupportedException">The transport does not work on this platform.</exception>
		internal static IServiceFactory Create(TransportProtocol protocol, Guid clientId, RemoteSettings settings)
		{
			return new RemoteMachineServiceFactory(new RemotePalPlusMachineService(protocol, clientId, settings));
		}

		private RemoteMachineServiceFactory(RemotePalPlusMachineService service)
		{
			RegisterService(typeof(IMachineRemoteService), service);
			RegisterService(typeof(IMachineDataService), service);
			RegisterService(typeof(IMachineControlService), service);
			RegisterService(typeof(IMachineExecutionService), service);
			RegisterService(typeof(IMachineStatusService), service);
			RegisterService(typeof(IMachineMaintenanceService), service);
			RegisterService(typeof(IDataLogsToEventsMediator), new DataLogsProcessorToEventsMediator(service.ClientId, service, service));
		}
	}
}
