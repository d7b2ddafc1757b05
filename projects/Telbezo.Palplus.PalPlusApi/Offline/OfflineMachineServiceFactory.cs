using System;
using Telbezo.Palplus.PalPlusApi.Simulation;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The services of one in-memory machine: data, offline configuration, connection, control, status, execution,
	/// maintenance, local services and, for a simulated machine, the simulation.
	/// </summary>
	internal sealed class OfflineMachineServiceFactory : ServiceFactoryBase
	{
		/// <summary>
		/// Creates the machine and its services.
		/// </summary>
		/// <param name="simulated">True to execute activities through the simulation (<see cref="SimulatedMachineServices"/>).</param>
		/// <param name="activityExecutionSimulationDelayTime">The time each simulated activity takes; null for none.</param>
		/// <param name="enableSimulatedNotificationUpdates">True to send simulated status updates.</param>
		internal OfflineMachineServiceFactory(bool simulated, TimeSpan? activityExecutionSimulationDelayTime, bool enableSimulatedNotificationUpdates)
		{
			var clientId = Guid.NewGuid();
			Machine = new OfflineMachine();
			var dataService = new OfflineMachineDataService(Machine);
			var offlineService = new OfflineMachineOfflineService(Machine);
			var controlService = new OfflineMachineControlService(Machine, clientId);
			var statusService = new OfflineMachineStatusService(Machine);
			var executionService = new OfflineMachineExecutionService(Machine, controlService, statusService);
			RegisterService(typeof(IMachineDataService), dataService);
			RegisterService(typeof(IMachineRemoteService), new OfflineMachineRemoteService(Machine));
			RegisterService(typeof(IMachineControlService), controlService);
			RegisterService(typeof(IMachineStatusService), statusService);
			RegisterService(typeof(IMachineMaintenanceService), new OfflineMachineMaintenanceService(Machine, controlService, statusService));
			RegisterService(typeof(IMachineLocalService), new OfflineMachineLocalService(controlService, executionService));
			RegisterService(typeof(IDataLogsToEventsMediator), new DataLogsProcessorToEventsMediator(clientId, statusService, dataService));
			if (simulated)
			{
				var simulation = new SimulatedMachineServices(executionService, offlineService)
				{
					ActivityExecutionSimulationDelayTime = activityExecutionSimulationDelayTime,
					EnableSimulatedNotificationUpdates = enableSimulatedNotificationUpdates,
				};
				RegisterService(typeof(IMachineExecutionService), simulation);
				RegisterService(typeof(IMachineOfflineService), simulation);
				RegisterService(typeof(ISimulationService), simulation);
			}
			else
			{
				RegisterService(typeof(IMachineExecutionService), executionService);
				RegisterService(typeof(IMachineOfflineService), offlineService);
			}
		}

		/// <summary>
		/// The machine all services of the factory work on.
		/// </summary>
		internal OfflineMachine Machine { get; private set; }
	}
}
