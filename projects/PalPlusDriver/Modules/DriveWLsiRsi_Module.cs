/*
 * Exposes a driver module's stored settings and status values as typed, read-only properties. Each
 * value property asks the DynamicModule base for the entry under a string key equal to its own
 * name. It returns that value, or null when the base's TryGetValue reports failure. Four integer
 * codes also have a companion _Enum property that turns the raw number into one of the nested enum
 * types with Enum.Parse. The class holds no fields of its own, so every value comes from state
 * kept by the base. The class attribute ties the type to a description name that TypeName also
 * returns.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
/// <summary>
/// The attribute's second argument is the same literal that TypeName returns and that Metadata
/// reads back by reflection. Changing one spelling without the others leaves them disagreeing.
/// </summary>
[DriverModelObject(DriverModelObjectType.Module, "DriveWLsiRsiDescription")] 
     
		internal class DriveWLsiRsi : DynamicModule
	{
		/// <summary>
		/// The constructor sets nothing, so every value a property reports comes from whatever the
		/// DynamicModule base already holds.
		/// </summary>
		internal DriveWLsiRsi() {}
		
        /// <summary>
        /// Static, so callers can get the module's description name without an instance. It returns
        /// its own literal and does not read the attribute.
        /// </summary>
        public static string TypeName
        {
            get { return "DriveWLsiRsiDescription"; }
        }
        
        /// <summary>
        /// The attribute is looked up by reflection on every get, with nothing cached.
        /// GetCustomAttributes filtered to DriverModelObjectAttribute with inherit false returns
        /// only attributes declared directly on this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] relies on the attribute placed on the class. If that attribute were
                // removed, this would throw IndexOutOfRangeException.
                return (typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }
		
		    /// <summary>
		    /// Every value property below follows this pattern: a typed lookup by key, returning
		    /// null instead of a default when the lookup fails. That lets a caller tell "not set"
		    /// apart from zero.
		    /// </summary>
		    public Int32? DeviceWriteMapId
		    {
		        get
		        {
		            Int32 res;
		            // The key string is the property name spelled out. A renamed property with a
		            // stale key would quietly report null.
		            if (base.TryGetValue<Int32>("DeviceWriteMapId", out res))
		                return res;

		            return null;
		        }
		    }
		    
		    /// <summary>
		    /// The conversion goes through text: the nullable code becomes its decimal string and
		    /// is parsed back. For example, DeviceError 3 gives "3", which parses to
		    /// I2tLimitMotorOrDrive. Enum.Parse accepts any numeric string, so a code with no named
		    /// member, such as 42, comes back as an unnamed DeviceErrorOptions value instead of
		    /// throwing.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DeviceErrorOptions DeviceError_Enum
		    {
		        get
		        {
		           // When DeviceError is null, Enum.Parse throws ArgumentException, so check the
		           // raw property for a value before reading this one.
		           return (Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DeviceErrorOptions)Enum.Parse(typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DeviceErrorOptions), this.DeviceError.ToString());
		        }
		    }
		    /// <summary>
		    /// This raw code is the input to DeviceError_Enum; both read the "DeviceError" key.
		    /// </summary>
		    public Int32? DeviceError
		    {
		        get
		        {
		            Int32 res;
		            if (base.TryGetValue<Int32>("DeviceError", out res))
		                return res;

		            return null;
		        }
		    }
		    
		    /// <summary>
		    /// This uses the same parse path as DeviceError_Enum. A raw -1 parses to StartUp
		    /// because Enum.Parse accepts a leading minus sign, and a null DeviceState throws
		    /// ArgumentException here too.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DeviceStateOptions DeviceState_Enum
		    {
		        get
		        {
		           return (Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DeviceStateOptions)Enum.Parse(typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DeviceStateOptions), this.DeviceState.ToString());
		        }
		    }
		    /// <summary>
		    /// This raw code is the input to DeviceState_Enum; both read the "DeviceState" key.
		    /// </summary>
		    public Int32? DeviceState
		    {
		        get
		        {
		            Int32 res;
		            if (base.TryGetValue<Int32>("DeviceState", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// Quantity-typed properties give null when the key is missing, so a caller must check
		    /// before dereferencing. No unit conversion is applied here.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity DynRedFactor
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DynRedFactor", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// Boolean? has three outcomes: true, false, or null when the key is absent. Code that
		    /// treats null as false merges "not reported" with "no".
		    /// </summary>
		    public Boolean? IsCalibrated
		    {
		        get
		        {
		            Boolean res;
		            if (base.TryGetValue<Boolean>("IsCalibrated", out res))
		                return res;

		            return null;
		        }
		    }
		    
		    public Boolean? IsHomed
		    {
		        get
		        {
		            Boolean res;
		            if (base.TryGetValue<Boolean>("IsHomed", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// ActualPosition is read from the base like every other property, so it is only as
		    /// current as the value the base holds at the time of the get.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualPosition
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualPosition", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity PositionErrorLimit
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PositionErrorLimit", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReferencePosition
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ReferencePosition", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity EncoderIndexPosition
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("EncoderIndexPosition", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity CollRetrDist
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CollRetrDist", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity CollRetrVel
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CollRetrVel", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// AxisLength is read independently of CheckAxisLimit and the limit properties. Nothing
		    /// here relates them.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity AxisLength
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AxisLength", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// This flag is only reported; no property in this class acts on it.
		    /// </summary>
		    public Boolean? CheckAxisLimit
		    {
		        get
		        {
		            Boolean res;
		            if (base.TryGetValue<Boolean>("CheckAxisLimit", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity VelocityMax
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("VelocityMax", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationMax
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AccelerationMax", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity DecelerationMax
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DecelerationMax", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity JerkMax
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("JerkMax", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeDetCurr
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HomeDetCurr", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeSpd
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HomeSpd", out res))
		                return res;

		            return null;
		        }
		    }
		    
		    /// <summary>
		    /// For homing, 0 parses to SearchImpact and 1 to TorqueMode. Other numbers come back
		    /// unnamed, and a null DefaultHomingMode throws ArgumentException.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DefaultHomingModeOptions DefaultHomingMode_Enum
		    {
		        get
		        {
		           return (Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DefaultHomingModeOptions)Enum.Parse(typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.DefaultHomingModeOptions), this.DefaultHomingMode.ToString());
		        }
		    }
		    /// <summary>
		    /// This raw code is the input to DefaultHomingMode_Enum.
		    /// </summary>
		    public Int32? DefaultHomingMode
		    {
		        get
		        {
		            Int32 res;
		            if (base.TryGetValue<Int32>("DefaultHomingMode", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// The Double? factors are only reported here. No property in this class multiplies any
		    /// Quantity by them.
		    /// </summary>
		    public Double? GearTransmissionRatio
		    {
		        get
		        {
		            Double res;
		            if (base.TryGetValue<Double>("GearTransmissionRatio", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// A missing factor reads as null, not 1.0, so code that scales with it must pick its
		    /// own fallback.
		    /// </summary>
		    public Double? LengthConversionFactor
		    {
		        get
		        {
		            Double res;
		            if (base.TryGetValue<Double>("LengthConversionFactor", out res))
		                return res;

		            return null;
		        }
		    }
		    public Double? VelocityConversionFactor
		    {
		        get
		        {
		            Double res;
		            if (base.TryGetValue<Double>("VelocityConversionFactor", out res))
		                return res;

		            return null;
		        }
		    }
		    public Double? AccelerationConversionFactor
		    {
		        get
		        {
		            Double res;
		            if (base.TryGetValue<Double>("AccelerationConversionFactor", out res))
		                return res;

		            return null;
		        }
		    }
		    public Double? JerkConversionFactor
		    {
		        get
		        {
		            Double res;
		            if (base.TryGetValue<Double>("JerkConversionFactor", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity IdxToEdgeTol
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("IdxToEdgeTol", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// The upper and lower limits are separate lookups. Nothing here checks that the lower
		    /// limit is below the upper one or that either fits within AxisLength.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity UpperAxisLimit
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("UpperAxisLimit", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity LowerAxisLimit
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("LowerAxisLimit", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// The mounted and unmounted variants use their own keys, distinct from
		    /// EncoderIndexPosition and ReferencePosition. This class does not choose among them.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity EncoderIndexPositionMounted
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("EncoderIndexPositionMounted", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity EncoderIndexPositionUnmounted
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("EncoderIndexPositionUnmounted", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// The same pairing applies here: ReferencePositionMounted and
		    /// ReferencePositionUnmounted are read separately from ReferencePosition.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReferencePositionMounted
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ReferencePositionMounted", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReferencePositionUnmounted
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ReferencePositionUnmounted", out res))
		                return res;

		            return null;
		        }
		    }
		    /// <summary>
		    /// CheckPlunger and CheckPlungerMode are independent keys, so a mode can be present
		    /// while the flag is false or null.
		    /// </summary>
		    public Boolean? CheckPlunger
		    {
		        get
		        {
		            Boolean res;
		            if (base.TryGetValue<Boolean>("CheckPlunger", out res))
		                return res;

		            return null;
		        }
		    }
		    
		    /// <summary>
		    /// For the plunger check, 0 parses to Motor and 1 to SmartInterface. Unnamed numbers
		    /// pass through, and a null CheckPlungerMode throws ArgumentException as the other
		    /// _Enum properties do.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.CheckPlungerModeOptions CheckPlungerMode_Enum
		    {
		        get
		        {
		           return (Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.CheckPlungerModeOptions)Enum.Parse(typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveWLsiRsi.CheckPlungerModeOptions), this.CheckPlungerMode.ToString());
		        }
		    }
		    public Int32? CheckPlungerMode
		    {
		        get
		        {
		            Int32 res;
		            if (base.TryGetValue<Int32>("CheckPlungerMode", out res))
		                return res;

		            return null;
		        }
		    }
		    
         
	/// <summary>
	/// The nested enums carry explicit int values, and those numbers are what the raw Int32
	/// properties hold. Reordering members leaves parsing unchanged, but editing a value changes
	/// which name a stored code maps to.
	/// </summary>
	public enum CheckPlungerModeOptions : int
		{
			Motor = 0, 
			SmartInterface = 1
		}
	public enum DefaultHomingModeOptions : int
		{
			SearchImpact = 0, 
			TorqueMode = 1
		}
	/// <summary>
	/// The named codes run from 0 to 27 and then jump to 128. Anything in between parses to an
	/// unnamed value.
	/// </summary>
	public enum DeviceErrorOptions : int
		{
			None = 0, 
			PllNotLocked = 1, 
			ComputingTime = 2, 
			I2tLimitMotorOrDrive = 3, 
			CurrentLimitMotorOrDrive = 4, 
			BridgeVoltageOutOfRange = 5, 
			/// <summary>
			/// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError share the value 6, so they
			/// compare equal and a parsed 6 cannot be told apart. A switch cannot list both as case
			/// labels, since that would be a duplicate case. Which name ToString prints for 6 is
			/// not specified.
			/// </summary>
			BridgeOverCurrentLimit = 6, 
			OverCurrentOrMidVoltageError = 6, 
			TemperatureLimit = 7, 
			VoltageOutOfRange = 8, 
			ExternalError = 9, 
			NoValidTamaCodeAvailable = 10, 
			InvalidPersistentParameters = 11, 
			TamaOutOfMemory = 12, 
			TamaDivisionByZero = 13, 
			TamaNullReference = 14, 
			TamaIndexOutOfRange = 15, 
			TamaCorruptedState = 16, 
			MonitorIsNotRunning = 17, 
			InvalidEepromData = 18, 
			EepromWriteOperationFailed = 19, 
			SafeTorqueOffActiveWarning = 20, 
			SafeTorqueOffInconsistent = 21, 
			SafeTorqueOffStartupTestFailure = 22, 
			SafeTorqueOffPulseTestFailure = 23, 
			SafeTorqueOffTemperatureLimit = 24, 
			PhaseShort = 25, 
			MidVoltageOutOfRange = 26, 
			PowerLinesNotOk = 27, 
			/// <summary>
			/// This member is numerically far from the rest, so range checks such as "value &lt;=
			/// PowerLinesNotOk" would exclude it.
			/// </summary>
			EncoderMagneticLevelOutOfRange = 128
		}
	/// <summary>
	/// The state codes are signed: StartUp is the only negative member.
	/// </summary>
	public enum DeviceStateOptions : int
		{
			/// <summary>
			/// default(DeviceStateOptions) is NotReadyToSwitchOn (0), not StartUp. An uninitialized
			/// enum variable therefore does not read as the start-up state.
			/// </summary>
			StartUp = -1, 
			NotReadyToSwitchOn = 0, 
			ReadyToSwitchOn = 1, 
			Operational = 2, 
			FaultReactionActive = 3, 
			FaultPending = 4
		}
		
    }
}
