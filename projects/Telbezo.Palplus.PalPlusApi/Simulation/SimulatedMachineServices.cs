/*
 * Presents one simulated machine under three interfaces by forwarding every call. Motion, session
 * and reset calls, as well as the simulation settings, go to an OfflineMachineExecutionService.
 * Configuration reads, writes and updates go to a separate IMachineOfflineService. The class keeps
 * no state beyond these two references, so the delay time and notification flag live on the
 * execution service and are shared with anyone else holding it. Only TestEmitInjectSignal adds
 * behaviour of its own, a warning when nothing was pulsed.
 */
using System;
using System.Collections.Generic;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.PalPlusApi.Simulation
{
	/// <summary>
	/// The simulated machine as one object: its execution, its offline configuration and the control of the
	/// simulation (how long activities take, whether intermediate states are sent, the inject signal).
	/// </summary>
	public class SimulatedMachineServices : IMachineExecutionService, IMachineOfflineService, ISimulationService
	{
		/// <summary>
		/// Named after the full class name; used only for the warning in TestEmitInjectSignal.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(SimulatedMachineServices).FullName);

		/// <summary>
		/// Held as the concrete type because the simulation members used here (Simulator, Log, the
		/// delay time and notification flag) are reached through it.
		/// </summary>
		private readonly OfflineMachineExecutionService executionService;
		/// <summary>
		/// Receives only the configuration calls; it is passed in separately and may be a different
		/// object from the execution service.
		/// </summary>
		private readonly IMachineOfflineService offlineService;

		/// <summary>
		/// Initializes the simulated machine services over the execution and the offline service of a machine.
		/// </summary>
		internal SimulatedMachineServices(OfflineMachineExecutionService executionService, IMachineOfflineService offlineService)
		{
			// Both arguments are checked up front so every forwarding member can use its field
			// without a null check.
			if (executionService == null)
			{
				throw new ArgumentNullException("executionService");
			}
			if (offlineService == null)
			{
				throw new ArgumentNullException("offlineService");
			}
			this.executionService = executionService;
			this.offlineService = offlineService;
		}

		/// <summary>
		/// Gets or sets the wall clock time an activity takes; null lets activities complete as fast as they are
		/// simulated.
		/// </summary>
		public TimeSpan? ActivityExecutionSimulationDelayTime
		{
			get { return executionService.ActivityExecutionSimulationDelayTime; }
			set { executionService.ActivityExecutionSimulationDelayTime = value; }
		}

		#region ISimulationService

		/// <summary>
		/// Only forwards; the flag is stored on the execution service, so reading it back returns
		/// whatever that service holds.
		/// </summary>
		public bool EnableSimulatedNotificationUpdates
		{
			get { return executionService.EnableSimulatedNotificationUpdates; }
			set { executionService.EnableSimulatedNotificationUpdates = value; }
		}

		/// <summary>
		/// Pulses the Injected signals of the chromatographs, as an injection does.
		/// </summary>
		public void TestEmitInjectSignal()
		{
			// The returned count is the number of signals pulsed. For example, it is 0 when no
			// chromatograph of the machine has an Injected signal.
			var count = executionService.Simulator.EmitInjectSignals();
			if (count == 0)
			{
				logger.Warn("No inject signal emitted: no chromatograph of the machine has an Injected signal.");
			}
			// Written even when the count is 0, so the execution log then shows "0 signals"
			// alongside the logger warning.
			executionService.Log("Inject signal emitted on {0} signals.", count);
		}

		#endregion

		#region IMachineExecutionService

		/// <summary>
		/// The session and its resource handling come entirely from the execution service.
		/// </summary>
		public IActivitySession BeginActivitySession(Guid clientId, RobotResources resources, string scopeName)
		{
			return executionService.BeginActivitySession(clientId, resources, scopeName);
		}

		public Quantity GetPosition(MachineObjectReference robotArm, RobotAxis axis, RobotPart part)
		{
			return executionService.GetPosition(robotArm, axis, part);
		}

		public void MoveToPosition(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotPart part, Quantity position, bool isAbsolute)
		{
			executionService.MoveToPosition(clientId, robotArm, axis, part, position, isAbsolute);
		}

		public void MoveToPositionSynchronized(Guid clientId, MachineObjectReference robotArm, RobotAxis axis, RobotAxis synchronizedAxis, RobotPart part, Quantity position)
		{
			executionService.MoveToPositionSynchronized(clientId, robotArm, axis, synchronizedAxis, part, position);
		}

		public Vector GetHeadPosition(MachineObjectReference robotArm)
		{
			return executionService.GetHeadPosition(robotArm);
		}

		public Vector GetToolPosition(MachineObjectReference robotArm)
		{
			return executionService.GetToolPosition(robotArm);
		}

		public Vector GetToolTipPosition(MachineObjectReference robotArm)
		{
			return executionService.GetToolTipPosition(robotArm);
		}

		public void ExecutePlausibilityChecks()
		{
			executionService.ExecutePlausibilityChecks();
		}

		/// <summary>
		/// The reset happens on the execution service only; offline configuration is left as it is.
		/// </summary>
		public void ResetAll(Guid clientId)
		{
			executionService.ResetAll(clientId);
		}

		#endregion

		#region IMachineOfflineService

		/// <summary>
		/// Reflects only the offline service's load state, not the execution service's.
		/// </summary>
		public bool IsLoaded
		{
			get { return offlineService.IsLoaded; }
		}

		public ParameterFragment SynchronizedParameterFragment
		{
			get { return offlineService.SynchronizedParameterFragment; }
			set { offlineService.SynchronizedParameterFragment = value; }
		}

		public void ReadConfiguration(IPalPlusDataProvider provider)
		{
			offlineService.ReadConfiguration(provider);
		}

		public void ReadConfiguration(IMachineDataService dataService, IMachineMaintenanceService maintenanceService)
		{
			offlineService.ReadConfiguration(dataService, maintenanceService);
		}

		/// <summary>
		/// Passes the object selection and the extra objects through unchanged.
		/// </summary>
		public void ReadConfiguration(IMachineDataService dataService, IMachineMaintenanceService maintenanceService,
			IEnumerable<MachineObjectReference> objects, IEnumerable<IMachineObjectData> additionalObjects)
		{
			offlineService.ReadConfiguration(dataService, maintenanceService, objects, additionalObjects);
		}

		public void WriteConfiguration(IPalPlusDataProvider provider)
		{
			offlineService.WriteConfiguration(provider);
		}

		/// <summary>
		/// Forwards the objects as given.
		/// </summary>
		public void UpdateConfiguration(IEnumerable<IMachineObjectData> machineObjects)
		{
			offlineService.UpdateConfiguration(machineObjects);
		}

		#endregion
	}
}
