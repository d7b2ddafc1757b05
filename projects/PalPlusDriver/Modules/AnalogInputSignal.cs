using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: AnalogInputSignalDescription
	/// The analog input signal is an input port with a signal input.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "AnalogInputSignalDescription")]
	public class AnalogInputSignal : DynamicModule, IChangeableParamSet
	{
		/// <summary>
		/// Instances can only be created inside this assembly. Temperature, Voltage and ADCValue
		/// are each read by their own name, so any one of them can be null while the others hold
		/// values. ADCValue is a plain int with no unit, whereas Temperature and Voltage are
		/// Quantity values that carry their units.
		/// </summary>
		internal AnalogInputSignal() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "AnalogInputSignalDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(AnalogInputSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		#region Implement AnalogInputSignal

		/// <summary>
		/// Source of the analog input signal.
		/// </summary>
		public IModuleReference Source { get { IModuleReference value; if (this.TryGetValue<IModuleReference>(@"Source", out value)) return value; return null; } }

		/// <summary>
		/// Reads the current temperature will be measured depending on the two-point calibration.
		/// </summary>
		public Quantity Temperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"Temperature", out value)) return value; return null; } }

		/// <summary>
		/// Reads the sensor voltage.
		/// </summary>
		public Quantity Voltage { get { Quantity value; if (this.TryGetValue<Quantity>(@"Voltage", out value)) return value; return null; } }

		/// <summary>
		/// Reads the ADC counter value.
		/// </summary>
		public int? ADCValue { get { int value; if (this.TryGetValue<int>(@"ADCValue", out value)) return value; return null; } }

		#endregion
	}
}
