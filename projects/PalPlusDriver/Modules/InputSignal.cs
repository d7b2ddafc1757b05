using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: InputSignalDescription
	/// The input signal is an input port with a signal input.
	/// </summary>
	/// <remarks>generated at 15/01/2016 14:06:16</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "InputSignalDescription")]
	public class InputSignal : DynamicModule
	{
		/// <summary>
		/// Instances can only be created inside this assembly. Source, BlockingTime and SignalOn
		/// each read a stored value by its quoted name and return null when it is absent or cannot
		/// be read as that type, so a null SignalOn means no state was found, not that the line is
		/// off.
		/// </summary>
		internal InputSignal() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "InputSignalDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(InputSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		#region Implement InputSignal

		/// <summary>
		/// Source module of the input signal.
		/// </summary>
		public IModuleReference Source { get { IModuleReference value; if (this.TryGetValue<IModuleReference>(@"Source", out value)) return value; return null; } }

		/// <summary>
		/// Input signal blocking time. Signals within this time will be ignored.
		/// </summary>
		public Quantity BlockingTime { get { Quantity value; if (this.TryGetValue<Quantity>(@"BlockingTime", out value)) return value; return null; } }

		/// <summary>
		/// Reads the state of the input line.
		/// </summary>
		public bool? SignalOn { get { bool value; if (this.TryGetValue<bool>(@"SignalOn", out value)) return value; return null; } }

		#endregion
	}
}
