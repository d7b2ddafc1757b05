/*
 * Exposes a heater's temperature settings and readings as read-only properties, each looked up by
 * its own name in the DynamicModule store. A getter returns null when TryGetValue fails, so any
 * value may be missing. Nothing is computed or checked across properties.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
  
    /// <summary>
    /// The type string here matches what TypeName returns, and Metadata reads this attribute back
    /// through reflection.
    /// </summary>
    [ DriverModelObject( DriverModelObjectType.Module, "TrapHeaterDescription" )]
    public class TrapHeater
        : DynamicModule, ITemperatureControl
	{
        internal TrapHeater()
        {
        }

        public static string TypeName { get { return "TrapHeaterDescription"; } }
        private static DriverModelObjectAttribute Metadata { get { return typeof(TrapHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #region Properties
		public Quantity MaxTemperature
		{
			get
			{
				Quantity maxTemperature;
				if( this.TryGetValue<Quantity>("MaxTemperature", out maxTemperature) == true )
					return maxTemperature;
				return null;
			}
		}

		public Quantity MinTemperature
		{
			get
			{
				Quantity minTemperature;
				if( this.TryGetValue<Quantity>("MinTemperature", out minTemperature) == true )
					return minTemperature;
				return null;
			}
		}

		public Quantity StandbyTemperature
		{
			get
			{
				Quantity standbyTemperature;
				if( this.TryGetValue<Quantity>("StandbyTemperature", out standbyTemperature) == true )
					return standbyTemperature;
				return null;
			}
		}

		/// <summary>
		/// The setpoint is read as stored and is not clamped to MinTemperature or MaxTemperature
		/// here.
		/// </summary>
		public Quantity TemperatureSetpoint
		{
			get
			{
				Quantity temperatureSetpoint;
				if( this.TryGetValue<Quantity>("TemperatureSetpoint", out temperatureSetpoint) == true )
					return temperatureSetpoint;
				return null;
			}
		}

		/// <summary>
		/// A nullable bool, so a missing flag comes back as null rather than false.
		/// </summary>
		public bool? StandbyTempControl
		{
			get
			{
				bool standbyTempControl;
				if( this.TryGetValue<bool>("StandbyTempControl", out standbyTempControl) == true )
					return standbyTempControl;
				return null;
			}
		}

		public Quantity ActualTemperature
		{
			get
			{
				Quantity actualTemperature;
				if( this.TryGetValue<Quantity>("ActualTemperature", out actualTemperature) == true )
					return actualTemperature;
				return null;
			}
		}

		public Quantity TemperatureSensorOffset
		{
			get
			{
				Quantity temperatureSensorOffset;
				if( this.TryGetValue<Quantity>("TemperatureSensorOffset", out temperatureSensorOffset) == true )
					return temperatureSensorOffset;
				return null;
			}
		}

		/// <summary>
		/// The gain is a plain double with no unit, unlike the offset, which is a Quantity. A
		/// stored 1.0 comes back as 1.0, and a missing key gives null.
		/// </summary>
		public double? TemperatureSensorGain
		{
			get
			{
				double temperatureSensorGain;
				if( this.TryGetValue<double>("TemperatureSensorGain", out temperatureSensorGain) == true )
					return temperatureSensorGain;
				return null;
			}
		}
		#endregion
    }
}
