using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Features of the remote protocol that client and controller may or may not support. The bit values are
	/// exchanged as a feature code (see ProtocolFeaturesManager.GetThisVersionFeatureCode), so they must not change.
	/// </summary>
	[Flags]
	public enum ProtocolFeatures : ulong
	{
		None = 0,

		/// <summary>
		/// Status updates carry the sequence timings (controller 2.1.3 and later).
		/// </summary>
		SequenceTimingStatusUpdateEvent = 1UL << 0,

		/// <summary>
		/// Machine data changes are reported as a simple event (controller 2.2 and later).
		/// </summary>
		SimpleMachineDataChangedEvent = 1UL << 1,

		/// <summary>
		/// Machine objects can be read by their id (controller 2.4 and later).
		/// </summary>
		GetMachineObjectByGuid = 1UL << 2,

		/// <summary>
		/// Machine data change events carry the parent of the object (controller 2.4 and later).
		/// </summary>
		MachineDataCangedEventWithParent = 1UL << 3,

		/// <summary>
		/// Machine objects carry their parent (controller 2.4 and later).
		/// </summary>
		MachineObjectDataWithParent = 1UL << 4,

		/// <summary>
		/// The sequence started event is sent once the start is complete.
		/// </summary>
		OnSequenceStartedComplete = 1UL << 5,

		/// <summary>
		/// The script API is available.
		/// </summary>
		IScriptApi = 1UL << 6,

		/// <summary>
		/// Controls carry an id.
		/// </summary>
		ControlIdExtension = 1UL << 7,

		/// <summary>
		/// The reworked machine object access.
		/// </summary>
		Refactoring = 1UL << 8,

		/// <summary>
		/// Valve drive configurations can be saved and deleted.
		/// </summary>
		ValveDriveConfigurationSaveExtension = 1UL << 9,

		/// <summary>
		/// Targets carry their capabilities.
		/// </summary>
		TargetCapabilities = 1UL << 10,

		/// <summary>
		/// Sequence status carries the timings.
		/// </summary>
		SequenceStatusTimings = 1UL << 11,

		/// <summary>
		/// The scheduler arbitrates between clients.
		/// </summary>
		SchedulerArbiter = 1UL << 12,

		/// <summary>
		/// Column resources are addressed by name.
		/// </summary>
		ColumnResourceName = 1UL << 13,

		/// <summary>
		/// The machine execution service (ResetAll, plausibility checks) is available.
		/// </summary>
		IMachineExecutionService = 1UL << 14,
	}
}
