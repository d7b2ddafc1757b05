namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// What to do with the teaching adapter of a tool.
	/// </summary>
	public enum ToolTeachingAdapterAction
	{
		/// <summary>
		/// Mount the adapter.
		/// </summary>
		Do,

		/// <summary>
		/// Unmount the adapter mounted last.
		/// </summary>
		Undo,

		/// <summary>
		/// Mount again the adapter unmounted last.
		/// </summary>
		Redo,

		/// <summary>
		/// Return the tool to its state before the adapter was mounted.
		/// </summary>
		Revert,
	}
}
