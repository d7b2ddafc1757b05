using System;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Simulation;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Creates the service factories of a machine. The offline factories provide all services over one in-memory
	/// machine; they start without configuration (read one through <see cref="IMachineOfflineService"/>).
	/// </summary>
	public static partial class PalPlusMachineServiceFactory
	{
		/// <summary>
		/// Creates the services of an offline machine: activities are executed on the in-memory machine at once.
		/// </summary>
		public static IServiceFactory CreateOffline()
		{
			return new OfflineMachineServiceFactory(false, null, false);
		}

		/// <summary>
		/// Creates the services of a simulated machine: activities are executed on the in-memory machine by the
		/// simulation (see <see cref="SimulatedMachineServices"/>), without delay and without simulated status updates.
		/// </summary>
		public static IServiceFactory CreateSimulatedOffline()
		{
			return new OfflineMachineServiceFactory(true, null, false);
		}

		/// <summary>
		/// Creates the services of a simulated machine that behaves like a remote one: activities take the given time
		/// and the simulation may send status updates while they run.
		/// </summary>
		/// <param name="activityExecutionSimulationDelayTime">The time each activity takes; null for none.</param>
		/// <param name="enableSimulatedNotificationUpdates">True to send simulated status updates (data logging, notifications).</param>
		public static IServiceFactory CreateSimulatedRemoteOffline(TimeSpan? activityExecutionSimulationDelayTime = null, bool enableSimulatedNotificationUpdates = false)
		{
			return new OfflineMachineServiceFactory(true, activityExecutionSimulationDelayTime, enableSimulatedNotificationUpdates);
		}
	}
}
