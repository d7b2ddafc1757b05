namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The state of changing the tool or syringe on a tool controller (the value of its ToolMountingState parameter).
	/// </summary>
	public enum ToolMountingState
	{
		/// <summary>
		/// No change is in progress.
		/// </summary>
		Idle = 0,

		/// <summary>
		/// The tool is being changed and mounted.
		/// </summary>
		ModifyingMount = 1,

		/// <summary>
		/// The tool was changed and is mounted.
		/// </summary>
		ModifiedAndMounted = 3,
	}
}
