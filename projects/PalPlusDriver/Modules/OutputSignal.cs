using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: OutputSignalDescription
	/// The output signal is an output port with a continuous signal output. This signal is usually pulsed for incremental change resp. has to be actively reseted to non-signaled state by performing the switch off command on some object.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "OutputSignalDescription")]
	public class OutputSignal : DynamicModule, IChangeableParamSet
	{
		/// <summary>
		/// Instances can only be created inside this assembly. Destination and DestinationAux are
		/// read from separate stored names, so each can be set or missing on its own. Every getter
		/// returns null when its name is absent or its value has a different type. A null SignalOn
		/// therefore means no state was found rather than a false state.
		/// </summary>
		internal OutputSignal() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "OutputSignalDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(OutputSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		#region Implement OutputSignal

		/// <summary>
		/// Destination module of the output signal.
		/// </summary>
		public IModuleReference Destination { get { IModuleReference value; if (this.TryGetValue<IModuleReference>(@"Destination", out value)) return value; return null; } }

		/// <summary>
		/// Destination module of the output signal.
		/// </summary>
		public IModuleReference DestinationAux { get { IModuleReference value; if (this.TryGetValue<IModuleReference>(@"DestinationAux", out value)) return value; return null; } }

		/// <summary>
		/// Output signal pulse duration.
		/// </summary>
		public Quantity PulseDuration { get { Quantity value; if (this.TryGetValue<Quantity>(@"PulseDuration", out value)) return value; return null; } }

		/// <summary>
		/// Sets the output signes state.
		/// </summary>
		public bool? SignalOn { get { bool value; if (this.TryGetValue<bool>(@"SignalOn", out value)) return value; return null; } }

		#endregion
	}
}
