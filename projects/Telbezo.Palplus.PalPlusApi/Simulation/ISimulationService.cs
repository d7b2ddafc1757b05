namespace Telbezo.Palplus.PalPlusApi.Simulation
{
	/// <summary>
	/// Control of a simulated machine.
	/// </summary>
	public interface ISimulationService : IService
	{
		/// <summary>
		/// True to send simulated status updates (data logging, notifications) while activities run.
		/// </summary>
		bool EnableSimulatedNotificationUpdates { get; set; }

		/// <summary>
		/// Sends the inject signal of the simulated injector (for tests of the scheduler).
		/// </summary>
		void TestEmitInjectSignal();
	}
}
