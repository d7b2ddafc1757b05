using Telbezo.Palplus.Integration.Driver.Modules;
using System;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Arguments for the event <see cref="Driver.IToolManager.SmartUsageParameterChanged"/>.
	/// </summary>
	public class SmartUsageDataParameterChangeEventArgs : ModuleDataUpdateEventArgs
	{
		/// <summary>
		/// Gets the changed <see cref="ITool"/>.
		/// </summary>
		public ITool Tool
		{
			get;
			internal set;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		public override String ToString()
		{
			StringBuilder result = new StringBuilder();
			// Unlike the base class, this dereferences Tool and Module without a null check, so
			// both must be set before formatting.
			result.AppendFormat("SmartObjectChangeEventArgs: Tool={0}, SmartModule={1}, ParameterName={2}, ParameterValue={3}", Tool.Name, Module.Name, ParameterName, NewValue);
			return result.ToString();
		}
	}
}
