namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The state of the connection for calls to the machine.
	/// </summary>
	public interface IConnectionContext
	{
		/// <summary>
		/// Returns when calls can be made: at once while connected, after waiting while reconnecting.
		/// </summary>
		void CheckOrWait();
	}
}
