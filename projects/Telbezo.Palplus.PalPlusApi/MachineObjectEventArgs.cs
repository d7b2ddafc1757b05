using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A machine object was created, modified or deleted.
	/// </summary>
	public class MachineObjectEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="modifiedMachineObject">The object (as it is after the change).</param>
		/// <param name="parent">The parent of the object, null for a root object.</param>
		/// <param name="changedType">The kind of change.</param>
		public MachineObjectEventArgs(IMachineObjectData modifiedMachineObject, MachineObjectReference parent, MachineObjectChangedType changedType)
		{
			ModifiedMachineObject = modifiedMachineObject;
			Parent = parent;
			ChangedType = changedType;
		}

		public IMachineObjectData ModifiedMachineObject { get; private set; }

		public MachineObjectReference Parent { get; private set; }

		public MachineObjectChangedType ChangedType { get; private set; }
	}
}
