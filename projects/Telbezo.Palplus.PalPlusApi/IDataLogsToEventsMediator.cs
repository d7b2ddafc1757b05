using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Turns the data logging packets of a machine into machine object change events.
	/// </summary>
	public interface IDataLogsToEventsMediator
	{
		/// <summary>
		/// Raised for each received packet that changed a parameter of a machine object.
		/// </summary>
		event EventHandler<DataLogMachineObjectEventArgs> MachineObjectChangedDataLogReceive;

		/// <summary>
		/// Subscribes to the data logging topics of the machine.
		/// </summary>
		void Subscribe();

		/// <summary>
		/// Removes the subscriptions made by <see cref="Subscribe"/>.
		/// </summary>
		void Unsubscribe();
	}
}
