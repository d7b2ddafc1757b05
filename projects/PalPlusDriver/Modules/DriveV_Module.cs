/*
 * Presents the stored values of one drive module, held by its DynamicModule base, as typed
 * read-only properties. Each property passes a fixed string key and the expected type to the base
 * TryGetValue. It returns null when that lookup fails, so every value is optional. DeviceError and
 * DeviceState each get a second property that turns the stored number into a nested enum by
 * parsing its decimal text. The class carries a DriverModelObject attribute whose name TypeName
 * repeats, and Metadata reads that attribute back through reflection. Nothing is cached, so every
 * read goes back to the base.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
/// <summary>
/// The name in this attribute must match TypeName below, since both identify this module
/// description.
/// </summary>
[DriverModelObject(DriverModelObjectType.Module, "DriveVDescription")] 
     
		internal class DriveV : DynamicModule
	{
		/// <summary>
		/// The constructor is internal, so only this assembly creates instances.
		/// </summary>
		internal DriveV() {}
		
        /// <summary>
        /// Keep this string identical to the DriverModelObject attribute argument above.
        /// </summary>
        public static string TypeName
        {
            // TypeName is static, so the name can be read before any DriveV exists, which matters
            // because only this assembly can construct one.
            get { return "DriveVDescription"; }
        }
        
        /// <summary>
        /// Index 0 assumes the DriverModelObject attribute stays on this class. An empty attribute
        /// array makes the access throw.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Passing false for inherit limits the search to attributes declared on DriveV
                // itself, so an attribute on DynamicModule is not picked up. The reflection runs
                // again on every access, because nothing stores the result.
                return (typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveV).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute;
            }
        }
		
		    /// <summary>
		    /// Each nullable getter returns null when no value is stored under its key, which keeps
		    /// absence distinct from 0 or false.
		    /// </summary>
		    public Int32? DeviceWriteMapId
		    {
		        get
		        {
		            // res is returned only when the lookup succeeds, and its value after a failed
		            // lookup is never used.
		            Int32 res;
		            // The key is the string literal, not the property name. Renaming the property
		            // still reads the same stored value, but editing the literal changes which
		            // value is read.
		            if (base.TryGetValue<Int32>("DeviceWriteMapId", out res))
		                return res;

		            // An absent key yields an Int32? without a value, so callers can test HasValue
		            // before using the number.
		            return null;
		        }
		    }
		    
		    /// <summary>
		    /// Parses the numeric text of DeviceError, so an unnamed code returns as a raw number
		    /// cast to the enum. DeviceError must be present before this is read.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Modules.DriveV.DeviceErrorOptions DeviceError_Enum
		    {
		        get
		        {
		           // Example: a stored 7 becomes the text "7" and parses to TemperatureLimit, and
		           // a stored 29 comes back as (DeviceErrorOptions)29 with no name. With no stored
		           // value there is no number to parse, so the call throws instead of returning
		           // None.
		           return (Telbezo.Palplus.Integration.Driver.Modules.DriveV.DeviceErrorOptions)Enum.Parse(typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveV.DeviceErrorOptions), this.DeviceError.ToString());
		        }
		    }
		    /// <summary>
		    /// This is the raw code behind DeviceError_Enum. Read it first and check HasValue when
		    /// the error may be missing.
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
		    /// Same numeric decoding as DeviceError_Enum. This needs DeviceState to be present, and
		    /// it reads the live value again on every access.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Modules.DriveV.DeviceStateOptions DeviceState_Enum
		    {
		        get
		        {
		           // Example: a stored -1 gives the text "-1", which parses to StartUp, and 2
		           // gives Operational. A stored 9 has no member and comes back as
		           // (DeviceStateOptions)9, which Enum.IsDefined reports as undefined.
		           return (Telbezo.Palplus.Integration.Driver.Modules.DriveV.DeviceStateOptions)Enum.Parse(typeof(Telbezo.Palplus.Integration.Driver.Modules.DriveV.DeviceStateOptions), this.DeviceState.ToString());
		        }
		    }
		    /// <summary>
		    /// This is the raw state code. Null here means DeviceState_Enum would fail, while a
		    /// stored 0 reads as NotReadyToSwitchOn.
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
		    /// Quantity values come back as the stored reference, or null if absent.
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
		    /// There are three outcomes: true, false, or null when absent. Testing with == true
		    /// treats an absent value the same as false.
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
		    
		    /// <summary>
		    /// Nothing here ties IsHomed to IsCalibrated, so each may be set or absent on its own.
		    /// </summary>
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
		    /// ActualPosition is returned as the stored Quantity with no unit conversion. The
		    /// conversion factors further down are separate values, and no getter applies them.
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
		    /// <summary>
		    /// No getter compares ActualPosition or ReferencePosition against this limit.
		    /// </summary>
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
		    /// The flag is read on its own, apart from UpperAxisLimit and LowerAxisLimit, and no
		    /// getter acts on it.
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
		    /// <summary>
		    /// The motion limits from VelocityMax through JerkMax are plain lookups. No getter
		    /// checks that they are positive or that they relate to each other.
		    /// </summary>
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
		    /// Returned unchecked. Callers must handle zero or missing values before using them as
		    /// divisors.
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
		    /// Each conversion factor has its own key. A missing one is null, not 1, so a caller
		    /// multiplying by it has to pick its own default.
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
		    /// The mounted and unmounted index positions use keys separate from
		    /// EncoderIndexPosition, and no getter chooses between them.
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
		    /// No ordering is enforced between UpperAxisLimit and LowerAxisLimit here.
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
		    /// <summary>
		    /// This may be null while UpperAxisLimit is set, or the other way round, since each key
		    /// is looked up alone.
		    /// </summary>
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
		    /// The three Impact values follow the same pattern: the stored Quantity, or null if
		    /// absent.
		    /// </summary>
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ImpactForce
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ImpactForce", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ImpactBoost
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ImpactBoost", out res))
		                return res;

		            return null;
		        }
		    }
		    public Telbezo.Palplus.Integration.Driver.Entities.Quantity ImpactBoostTime
		    {
		        get
		        {
		            Telbezo.Palplus.Integration.Driver.Entities.Quantity res;
		            if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ImpactBoostTime", out res))
		                return res;

		            return null;
		        }
		    }
		    
         
	/// <summary>
	/// Values are the raw device error codes and are decoded by number. Keep them aligned with the
	/// DriveWLsiRsi list if both modules report the same codes.
	/// </summary>
	public enum DeviceErrorOptions : int
		{
			/// <summary>
			/// A stored 0 decodes to None. So a present zero code and a missing one differ: the
			/// first gives None, and the second makes DeviceError_Enum throw.
			/// </summary>
			None = 0, 
			PllNotLocked = 1, 
			ComputingTime = 2, 
			I2tLimitMotorOrDrive = 3, 
			CurrentLimitMotorOrDrive = 4, 
			BridgeVoltageOutOfRange = 5, 
			/// <summary>
			/// This member and the next share the value 6, so decoding cannot tell them apart.
			/// Compare by value, not by name.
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
			/// <summary>
			/// Codes 20 to 24 form the safe torque off group, so a numeric range check of 20 &lt;=
			/// code &lt;= 24 matches all five.
			/// </summary>
			SafeTorqueOffActiveWarning = 20, 
			SafeTorqueOffInconsistent = 21, 
			SafeTorqueOffStartupTestFailure = 22, 
			SafeTorqueOffPulseTestFailure = 23, 
			SafeTorqueOffTemperatureLimit = 24, 
			PhaseShort = 25, 
			MidVoltageOutOfRange = 26, 
			PowerLinesNotOk = 27, 
			/// <summary>
			/// Codes 28 to 127 have no member, so they parse to unnamed values between
			/// PowerLinesNotOk and this one. Enum.IsDefined can tell those apart from named codes.
			/// </summary>
			EncoderMagneticLevelOutOfRange = 128
		}
	/// <summary>
	/// StartUp is -1, so the underlying type must stay signed.
	/// </summary>
	public enum DeviceStateOptions : int
		{
			StartUp = -1, 
			/// <summary>
			/// 0 is the enum's default value, so default(DeviceStateOptions) and an unset field
			/// read as NotReadyToSwitchOn, not StartUp.
			/// </summary>
			NotReadyToSwitchOn = 0, 
			ReadyToSwitchOn = 1, 
			Operational = 2, 
			FaultReactionActive = 3, 
			/// <summary>
			/// Codes above 4 or below -1 parse to unnamed states instead of failing, so a switch
			/// over these members needs a default branch.
			/// </summary>
			FaultPending = 4
		}
		
    }
}
