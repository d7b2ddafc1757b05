using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Modules;
using System;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Argument type for the <see cref="IModuleManager.ModuleDataChanged"/> event related to parameter change of objects.
	/// </summary>
	public class ModuleDataUpdateEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleDataUpdateEventArgs"/> class.
		/// </summary>
		public ModuleDataUpdateEventArgs()
		{
			// Events built through the public constructor default to Modified.
			ChangeType = ModuleDataChangeType.Modified;
		}

		/// <summary>
		/// Internal change types other than Created, Modified and Deleted are reported as Modified.
		/// </summary>
		internal ModuleDataUpdateEventArgs(MachineObjectChangedType palPlusChangeType)
		{
			switch (palPlusChangeType)
			{
				case MachineObjectChangedType.Created:
					ChangeType = ModuleDataChangeType.Created;
					break;
				case MachineObjectChangedType.Modified:
					ChangeType = ModuleDataChangeType.Modified;
					break;
				case MachineObjectChangedType.Deleted:
					ChangeType = ModuleDataChangeType.Deleted;
					break;
				// Keeps unknown values from leaving ChangeType at its enum default.
				default:
					ChangeType = ModuleDataChangeType.Modified;
					break;
			}
		}

		/// <summary>
		/// Gets the object id of the event.
		/// </summary>
		public Guid ObjectId
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the changed <see cref="IModule"/>s parent module.
		/// </summary>
		public IModule Module
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the ChangeType.
		/// </summary>
		public ModuleDataChangeType ChangeType
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the ParameterName.
		/// </summary>
		public String ParameterName
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the OldValue.
		/// </summary>
		public object OldValue
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the NewValue.
		/// </summary>
		public object NewValue
		{
			get;
			internal set;
		}

		/// <summary>
		/// Converts this to a readable string representation.
		/// </summary>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder();
			// Module may be null, in which case the name part stays empty instead of throwing.
			string moduleName = (Module != null) ? Module.Name : String.Empty;
			// Formats as "<ChangeType Module.Parameter=NewValue>", e.g. "<Modified
			// Tool1.Volume=5>".
			result.AppendFormat("<{0} {1}.{2}={3}>", ChangeType, moduleName, ParameterName, NewValue);
			return result.ToString();
		}
	}
}
