namespace Brimerel.TriPlusII.Definitions
{
	/// <summary>
	/// Negative values are detail levels and 0 and above are severities. Debug and Service share
	/// -64, so a value of -64 cannot tell them apart.
	/// </summary>
	public enum BrimerelLCTriPlusRSHAuditLevel
	{
		/// <summary>
		/// Same value as Service.
		/// </summary>
		Debug = -64,
		/// <summary>
		/// Same value as Debug.
		/// </summary>
		Service = -64,
		/// <summary>
		/// Expert.
		/// </summary>
		Expert = -48,
		/// <summary>
		/// Advanced.
		/// </summary>
		Advanced = -32,
		/// <summary>
		/// Normal.
		/// </summary>
		Normal = -16,
		/// <summary>
		/// Message.
		/// </summary>
		Message = 0,
		/// <summary>
		/// Warning.
		/// </summary>
		Warning = 1,
		/// <summary>
		/// Error.
		/// </summary>
		Error = 2,
		/// <summary>
		/// Abort.
		/// </summary>
		Abort = 3,
		/// <summary>
		/// Same value as Normal: general entries.
		/// </summary>
		General = Normal,
		/// <summary>
		/// Same value as Advanced: detail entries.
		/// </summary>
		Detail = Advanced
	};

	/// <summary>
	/// Handler for sample events.
	/// </summary>
	public delegate void SampleEventHandler(object sender, SampleEventArgs args);
	/// <summary>
	/// Handler for data events.
	/// </summary>
	public delegate void DataEventHandler(object sender,DataEventArgs args);
}
