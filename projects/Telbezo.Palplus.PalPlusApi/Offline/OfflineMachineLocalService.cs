using System;
using Telbezo.Palplus.Base.Session;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
	/// <summary>
	/// The services of the in-memory machine for clients on the machine itself: client sessions and aborting all
	/// activities.
	/// </summary>
	internal sealed class OfflineMachineLocalService : IMachineLocalService
	{
		private readonly OfflineMachineControlService controlService;
		private readonly OfflineMachineExecutionService executionService;

		/// <summary>
		/// Initializes the local services of a machine.
		/// </summary>
		internal OfflineMachineLocalService(OfflineMachineControlService controlService, OfflineMachineExecutionService executionService)
		{
			if (controlService == null)
			{
				throw new ArgumentNullException("controlService");
			}
			if (executionService == null)
			{
				throw new ArgumentNullException("executionService");
			}
			this.controlService = controlService;
			this.executionService = executionService;
		}

		/// <summary>
		/// Registers a client session; the role gives the client's access levels (see
		/// <see cref="IMachineControlService.CheckAccessLevels"/>).
		/// </summary>
		public void OpenClientSession(Guid clientId, ClientLocation location, string role, string clientLabel)
		{
			controlService.OpenClientSession(clientId, location, role, clientLabel);
		}

		/// <summary>
		/// Ends a client session: its activity sessions are closed, its data logging subscriptions removed, and its
		/// locks, reservation and teaching released.
		/// </summary>
		public void CloseClientSession(Guid clientId)
		{
			executionService.CloseSessions(clientId);
			executionService.StatusService.RemoveDataLoggingSubscriptions(clientId);
			controlService.CloseClientSession(clientId);
		}

		public void AbortActivities()
		{
			executionService.AbortActivities();
		}
	}
}
