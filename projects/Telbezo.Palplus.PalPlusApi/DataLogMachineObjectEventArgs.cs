using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A parameter of a machine object changed, as reported by a data logging packet.
	/// </summary>
	public class DataLogMachineObjectEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance for a changed parameter value.
		/// </summary>
		/// <param name="objectReference">The changed machine object.</param>
		/// <param name="topic">The topic of the packet.</param>
		/// <param name="parameterName">The name of the changed parameter.</param>
		public DataLogMachineObjectEventArgs(MachineObjectReference objectReference, SubscriptionTopics topic, string parameterName)
			: this(MachineObjectChangedType.DataObjectParametersChanged, objectReference, topic, parameterName)
		{
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="changedType">The kind of change.</param>
		/// <param name="objectReference">The changed machine object.</param>
		/// <param name="topic">The topic of the packet.</param>
		/// <param name="parameterName">The name of the changed parameter.</param>
		public DataLogMachineObjectEventArgs(MachineObjectChangedType changedType, MachineObjectReference objectReference, SubscriptionTopics topic, string parameterName)
		{
			ChangedType = changedType;
			ObjectReference = objectReference;
			Topic = topic;
			ParameterName = parameterName;
		}

		public MachineObjectChangedType ChangedType { get; private set; }

		public MachineObjectReference ObjectReference { get; private set; }

		public SubscriptionTopics Topic { get; private set; }

		public string ParameterName { get; private set; }

		/// <summary>
		/// The new value (in the unit of the parameter: a Quantity for parameters with a unit).
		/// </summary>
		public object ParameterValue { get; set; }

		public override string ToString()
		{
			return string.Format("{0} {1} {2}={3}", ChangedType, ObjectReference, ParameterName, ParameterValue);
		}
	}
}
