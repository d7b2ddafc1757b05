using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: TemperatureControlEventDescription
	/// The temperature event is a temperature control event that gives a precise functionality for temperature control devices.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "TemperatureControlEventDescription")]
	internal class TemperatureControlEvent : DynamicModule, ITemperatureControl
	{
		/// <summary>
		/// Instances can only be created inside this assembly, so code elsewhere gets this module
		/// from the driver model rather than constructing it. Every property below reads a stored
		/// value by its exact string name through TryGetValue and returns null when that name is
		/// missing or its value cannot be read as the requested type, so callers must handle null
		/// for every setting. Renaming a property is harmless, but changing the quoted name changes
		/// which stored value is read. The Quantity properties carry a unit with the value, while
		/// PIDGain, the PID time constants and TemperatureSensorGain are plain doubles without one.
		/// Metadata takes the first DriverModelObject attribute on this type and would fail if that
		/// attribute were removed.
		/// </summary>
		internal TemperatureControlEvent() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "TemperatureControlEventDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(TemperatureControlEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		#region Implement ITemperatureControl

		/// <summary>
		/// Maximum allowed temperature for this instance.
		/// </summary>
		public Quantity MaxTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"MaxTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Minimum allowed temperature for this instance.
		/// </summary>
		public Quantity MinTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"MinTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Standby temperature of this instance.
		/// </summary>
		public Quantity StandbyTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"StandbyTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Sets the operation temperature of this instance.
		/// </summary>
		public Quantity TemperatureSetpoint { get { Quantity value; if (this.TryGetValue<Quantity>(@"TemperatureSetpoint", out value)) return value; return null; } }

		/// <summary>
		/// Specifies whether you want the control to be gradually regulated or not during standby.
		/// </summary>
		public bool? StandbyTempControl { get { bool value; if (this.TryGetValue<bool>(@"StandbyTempControl", out value)) return value; return null; } }

		/// <summary>
		/// Currently measured temperature of this instance.
		/// </summary>
		public Quantity ActualTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"ActualTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Activates and deactivates the device state's stability signal.
		/// </summary>
		public bool? SignalOn { get { bool value; if (this.TryGetValue<bool>(@"SignalOn", out value)) return value; return null; } }

		#endregion

		#region Implement TemperatureControlEvent

		/// <summary>
		/// The upper temperature limit of the bridge controller's limiter.
		/// </summary>
		public Quantity TemperatureLimit { get { Quantity value; if (this.TryGetValue<Quantity>(@"TemperatureLimit", out value)) return value; return null; } }

		/// <summary>
		/// Current limit of the voltage controller. The maximum heater current is limited to this value.
		/// </summary>
		public Quantity CurrentLimit { get { Quantity value; if (this.TryGetValue<Quantity>(@"CurrentLimit", out value)) return value; return null; } }

		/// <summary>
		/// Maximal change of temperature with each control step.
		/// </summary>
		public Quantity MaximumSlope { get { Quantity value; if (this.TryGetValue<Quantity>(@"MaximumSlope", out value)) return value; return null; } }

		/// <summary>
		/// Proportional controller gain value.
		/// </summary>
		public double? PIDGain { get { double value; if (this.TryGetValue<double>(@"PIDGain", out value)) return value; return null; } }

		/// <summary>
		/// Integral controller time constant.
		/// </summary>
		public double? PIDITimeConst { get { double value; if (this.TryGetValue<double>(@"PIDITimeConst", out value)) return value; return null; } }

		/// <summary>
		/// Derivative controller time constant.
		/// </summary>
		public double? PIDDTimeConst { get { double value; if (this.TryGetValue<double>(@"PIDDTimeConst", out value)) return value; return null; } }

		/// <summary>
		/// PT1 low-pass filter time constant of the digital differentiator in the derivative controller element of the temperature controller.
		/// </summary>
		public double? PIDDFilterTimeConst { get { double value; if (this.TryGetValue<double>(@"PIDDFilterTimeConst", out value)) return value; return null; } }

		/// <summary>
		/// Limit for the temperature error between the setpoint and the actual temperature. For larger temperature errors special controller parameters are used.
		/// </summary>
		public Quantity TemperatureErrorLimit { get { Quantity value; if (this.TryGetValue<Quantity>(@"TemperatureErrorLimit", out value)) return value; return null; } }

		/// <summary>
		/// Limit of the integrator output signal.
		/// </summary>
		public Quantity IntegratorOutputLimit { get { Quantity value; if (this.TryGetValue<Quantity>(@"IntegratorOutputLimit", out value)) return value; return null; } }

		/// <summary>
		/// Limit of the total output signal.
		/// </summary>
		public Quantity OutputLimit { get { Quantity value; if (this.TryGetValue<Quantity>(@"OutputLimit", out value)) return value; return null; } }

		/// <summary>
		/// Use this parameter for calibration of the temperature sensor offset. Positive values result in an increment of the current temperature display and vice versa. The maximum and minimum of this parameters are limited by the corresponding temperature controller’s parameters.
		/// </summary>
		public Quantity TemperatureSensorOffset { get { Quantity value; if (this.TryGetValue<Quantity>(@"TemperatureSensorOffset", out value)) return value; return null; } }

		/// <summary>
		/// Calibration of the temperature sensor gain.
		/// </summary>
		public double? TemperatureSensorGain { get { double value; if (this.TryGetValue<double>(@"TemperatureSensorGain", out value)) return value; return null; } }

		/// <summary>
		/// Calibration of the temperature sensor.
		/// </summary>
		public Quantity CalibrationTemperature1 { get { Quantity value; if (this.TryGetValue<Quantity>(@"CalibrationTemperature1", out value)) return value; return null; } }

		/// <summary>
		/// Calibration of the temperature sensor.
		/// </summary>
		public Quantity CalibrationTemperature2 { get { Quantity value; if (this.TryGetValue<Quantity>(@"CalibrationTemperature2", out value)) return value; return null; } }

		#endregion
	}
}
