namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// How a tool change reported by data logging came about. Where a tool is held determines the handling: a
	/// tool on a head controller is mounted, a tool in a park slot is parked.
	/// </summary>
	public enum ToolHandlingTypes
	{
		/// <summary>
		/// Not a tool change.
		/// </summary>
		None = 0,

		/// <summary>
		/// The tool is held by a head controller.
		/// </summary>
		Controller = 1,

		/// <summary>
		/// The tool is mounted (held by a head controller).
		/// </summary>
		Mounted = Controller,

		/// <summary>
		/// The tool is held by a park slot.
		/// </summary>
		ParkSlot = 2,

		/// <summary>
		/// The tool is parked (held by a park slot).
		/// </summary>
		Parked = ParkSlot,

		/// <summary>
		/// The mounting state of the controller changed while the tool is being mounted or unmounted; the value
		/// is the new mounting state.
		/// </summary>
		ToolMountingState = 3,

		/// <summary>
		/// An unmount (or mount) is in progress (the mounting state changed).
		/// </summary>
		UnmountInProgress = ToolMountingState,
	}
}
