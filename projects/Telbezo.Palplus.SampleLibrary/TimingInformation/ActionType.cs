/*
 * Encodes action block types as integers in which one bit marks the category: 16 for robotic
 * actions, and 32, 64 and 128 for wait-overlapped, set-busy and buffer-time blocks. 256 is the
 * base of the other actions. ActionBlockSuperordinate lifts those four category bits into a flags
 * enum, so masking a type value with its members yields the category. ActionBlockType itself is a
 * plain enum of single types plus aliases.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	using System;

	/// <summary>
	/// Each member is a distinct bit (16, 32, 64, 128), so combinations such as RoboticAction |
	/// BufferTime = 144 are valid values.
	/// </summary>
	[Flags]
	public enum ActionBlockSuperordinate
	{ 
		RoboticAction = ActionBlockType.RoboticActionGeneric,
		WaitOverlapped = ActionBlockType.WaitOverlapped,
		SetBusy = ActionBlockType.SetBusy,
		BufferTime = ActionBlockType.BufferTime
	}

	public enum ActionBlockType
	{
		/// <summary>
		/// The robotic types below run from 17 (PutIncubator) to 31 (PlaceSample) and all have the
		/// 16 bit set. For example, Grip is 26, and 26 &amp; 16 = 16.
		/// </summary>
		RoboticActionGeneric = 1 << 4,

		[Obsolete("Still in use, but try to consolidate robotic-action-blocks.")]
		PutIncubator = RoboticActionGeneric + 1,
		InjectSample = RoboticActionGeneric + 2,
		[Obsolete("Still in use, but try to consolidate robotic-action-blocks.")]
		PutTray = RoboticActionGeneric + 3,
		[Obsolete("Still in use, but try to consolidate robotic-action-blocks.")]
		PrepAhead = RoboticActionGeneric + 4,
		[Obsolete("Still in use, but try to consolidate robotic-action-blocks.")]
		Cleanup = RoboticActionGeneric + 5,
		[Obsolete("Still in use, but try to consolidate robotic-action-blocks.")]
		PrepareSample = RoboticActionGeneric + 6,
		/// <summary>
		/// Robot preparation done before the analyzer starts its run.
		/// </summary>
		PrepareBeforeAnalyzerStart = RoboticActionGeneric + 7,
		/// <summary>
		/// Robot preparation done while the analyzer is busy with the previous sample.
		/// </summary>
		PrepareWhileAnalyzerBusy = RoboticActionGeneric + 8,
		Transfer = RoboticActionGeneric + 9,
		Grip = RoboticActionGeneric + 10,
		MovingBased = RoboticActionGeneric + 11,
		WashAndWaitBeforeAndAfterRotation = RoboticActionGeneric + 12,
		HeadToSynchronize = RoboticActionGeneric + 13,
		GrabSample = RoboticActionGeneric + 14,
		PlaceSample = RoboticActionGeneric + 15,
		/// <summary>
		/// 32, 64 and 128 lie above the robotic run, and none of them has the 16 bit set.
		/// </summary>
		WaitOverlapped = 1 << 5,
		SetBusy = 1 << 6,
		BufferTime = 1 << 7,

		/// <summary>
		/// Base value of the further types (bit 16 clear, so they are not robotic).
		/// </summary>
		OtherActionGeneric = 1 << 8,
		Document = OtherActionGeneric + 1,
		Dummy = OtherActionGeneric + 2,
		Process = OtherActionGeneric + 3,
		Transport = OtherActionGeneric + 4,
		SetReady = OtherActionGeneric + 5,
		Incubation = OtherActionGeneric + 6,
		WaitForMinimalHandlingTime = OtherActionGeneric + 7,
		EVENT = OtherActionGeneric + 8,
		FOREGROUND_ACTION = OtherActionGeneric + 9,
		FOREGROUND_SERVICE = OtherActionGeneric + 10,
		FOREGROUND_ACTION_IF_SAMPLE_MODIFIED = OtherActionGeneric + 11,
		BACKGROUND_IF_SAMPLE_MODIFIED = OtherActionGeneric + 12,
		BACKGROUND_VARIABLE_SERVICE = OtherActionGeneric + 13,
		BACKGROUND_APPLICATION_SERVICE = OtherActionGeneric + 14,
		BACKGROUND_VARIABLE_SERVICE_IF_SAMPLE_MODIFIED = OtherActionGeneric + 15,
		/// <summary>
		/// Equals 513, outside the run of 257 to 271 used by the other types here; its 16 bit is
		/// clear as well.
		/// </summary>
		BACKGROUND_APPLICATION_SERVICE_IF_SAMPLE_MODIFIED = (1 << 9) + 1,

		/// <summary>
		/// Further robotic types: bit 16 set (see <see cref="RoboticActionGeneric"/>).
		/// </summary>
		Carrier = OtherActionGeneric + RoboticActionGeneric + 1,
		/// <summary>
		/// Carrier is 273 = 256 + 16 + 1, and this run ends at DetectObjectsAttime = 279. A test
		/// against 16 alone classes these as robotic, while a test against 256 alone classes them
		/// as other.
		/// </summary>
		CarrierReturn = OtherActionGeneric + RoboticActionGeneric + 2,
		PlatformToTray = OtherActionGeneric + RoboticActionGeneric + 3,
		TrayToPlatform = OtherActionGeneric + RoboticActionGeneric + 4,
		ProbeRackExchange = OtherActionGeneric + RoboticActionGeneric + 5,
		RFIDSearch = OtherActionGeneric + RoboticActionGeneric + 6,
		DetectObjectsAttime = OtherActionGeneric + RoboticActionGeneric + 7,

		// Other names that callers use for the types above.
		Analysis = SetBusy,
		/// <summary>
		/// Aliases share their target's value (Analysis 64, Buffer 128, Overlap 32, Injection 18,
		/// B2FTransfer 25). A switch cannot list both names of a pair, and ToString may print
		/// either one.
		/// </summary>
		Buffer = BufferTime,
		Overlap = WaitOverlapped,
		Injection = InjectSample,
		B2FTransfer = Transfer
    }
}
