using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Arguments for the event <see cref="Driver.IToolManager.ModuleDataToolStatusUpdate"/>.
	/// </summary>
	public class ModuleDataToolStatusUpdateEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ModuleDataToolStatusUpdateEventArgs"/> class.
		/// </summary>
		public ModuleDataToolStatusUpdateEventArgs()
		{
			// Public construction defaults to a modification event.
			ChangeType = ModuleDataChangeType.Modified;
		}

		/// <summary>
		/// Same mapping as ModuleDataUpdateEventArgs: any internal change type outside the three
		/// known ones becomes Modified.
		/// </summary>
		internal ModuleDataToolStatusUpdateEventArgs(MachineObjectChangedType palPlusChangeType)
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
				// The fallback keeps unexpected change types from raising an error.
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
		/// Gets the <see cref="IMachineObjectDescriptionData"/>.
		/// <para>Used for internal state checks with in-line-tools.</para>
		/// </summary>
		/// <value>
		/// The <see cref="IMachineObjectDescriptionData"/>.
		/// </value>
		public IMachineObjectDescriptionData ModuleDescription
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the variable name.
		/// </summary>
		/// <value>
		/// The name of the parameter.
		/// </value>
		public String ParameterName
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the old variable value.
		/// </summary>
		/// <value>
		/// The old value of the variable values.
		/// </value>
		public object OldValue
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the new variable value.
		/// </summary>
		/// <value>
		/// The new value of the variable.
		/// </value>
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
			// A null Module gives an empty name rather than a NullReferenceException.
			string moduleName = (Module != null) ? Module.Name : String.Empty;
			// OldValue and ModuleDescription are left out of the text; only the new value is
			// printed.
			result.AppendFormat("<{0} {1}.{2}={3}>", ChangeType, moduleName, ParameterName, NewValue);
			return result.ToString();
		}
	}
}
