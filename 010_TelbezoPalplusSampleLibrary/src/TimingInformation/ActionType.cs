namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	using System;

	/// <summary>
	/// Groups the types: RoboticActionGeneric 16, WaitOverlapped 32, SetBusy 64, BufferTime 128.
	/// </summary>
	[Flags]
	public enum ActionBlockSuperordinate
	{ 
		RoboticAction = ActionBlockType.RoboticActionGeneric,
		WaitOverlapped = ActionBlockType.WaitOverlapped,
		SetBusy = ActionBlockType.SetBusy,
		BufferTime = ActionBlockType.BufferTime
	}

	/// <summary>
	/// Robotic subtypes are 16 + n (PutIncubator 17 up to PrepareSample 22), so they stay below
	/// WaitOverlapped at 32.
	/// </summary>
	public enum ActionBlockType
	{
		/// <summary>
		/// Base value for the robotic subtypes; keep their offsets below 16 so they stay under
		/// WaitOverlapped.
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
		WaitOverlapped = 1 << 5,
		SetBusy = 1 << 6,
		BufferTime = 1 << 7
    }
}
