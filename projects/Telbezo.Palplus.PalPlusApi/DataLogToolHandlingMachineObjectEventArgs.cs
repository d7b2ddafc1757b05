using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A tool was mounted, parked or removed, as reported by a data logging packet of its controller or park slot.
	/// </summary>
	public class DataLogToolHandlingMachineObjectEventArgs : DataLogMachineObjectEventArgs
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="changedType">The kind of change.</param>
		/// <param name="objectReference">The controller or park slot.</param>
		/// <param name="topic">The topic of the packet.</param>
		/// <param name="parameterName">The name of the changed parameter.</param>
		public DataLogToolHandlingMachineObjectEventArgs(MachineObjectChangedType changedType, MachineObjectReference objectReference, SubscriptionTopics topic, string parameterName)
			: base(changedType, objectReference, topic, parameterName)
		{
		}

		/// <summary>
		/// How the tool changed.
		/// </summary>
		public ToolHandlingTypes ToolHandling { get; set; }

		/// <summary>
		/// The tool, null if not known.
		/// </summary>
		public MachineObjectReference ChildReference { get; set; }
	}
}
