// This file is generated
#pragma warning disable 1591

using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Binds the model type name "BRUmicroESRPositionDescription" to this class through
    /// DriverModelObjectAttribute. TypeName returns the same literal, so a rename has to change
    /// both strings to keep them equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "BRUmicroESRPositionDescription")]
    public class BRUmicroESRPosition : DynamicModule, ITeachTarget
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create the module with
        /// new. Every property below reads its value through the inherited TryGetValue instead of a
        /// backing field.
        /// </summary>
        internal BRUmicroESRPosition() { }

        /// <summary>
        /// The 'new' modifier hides the inherited TypeName. Hidden members are resolved by the type
        /// named at compile time, so code that reaches TypeName through DynamicModule sees the base
        /// member, not this string.
        /// </summary>
        public static new string TypeName { get { return "BRUmicroESRPositionDescription"; } }

        /// <summary>
        /// Reflection reads this class's own DriverModelObjectAttribute on every access.
        /// inherit=false limits the search to this type, and the [0] index would throw
        /// IndexOutOfRangeException if the attribute above the class were removed.
        /// </summary>
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(BRUmicroESRPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                // When TryGetValue reports false, the property returns null rather than the Int32
                // default of 0. Callers can therefore tell an unset MaxIndex from a real zero.
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }

        public IModuleReference TubeType
        {
            get 
            {
                IModuleReference value;
                // IModuleReference is a reference type, so callers must null-check the result
                // before dereferencing it; absence yields null, not an empty reference.
                if (TryGetValue("TubeType", out value)) return value; 
                return null;
            }
        }

        public int? PositionCount
        {
            get 
            {
                Int32 value;
                // The "PositionCount" key is read independently of MaxIndex; nothing here checks
                // that the two agree.
                if (TryGetValue("PositionCount", out value)) return value; 
                return null;
            }
        }

		/// <summary>
		/// The members mirror the EnumValues remark on ResetTeaching, 0=No and 1=ItemTypeChanged.
		/// Adding a value to the remark needs a matching member here for Enum.Parse to return a
		/// named result.
		/// </summary>
		public enum  ResetTeachingOptions
		{
			No = 0,
			ItemTypeChanged = 1
		}

		public ResetTeachingOptions ResetTeaching_Enum
		{
			// The conversion goes through text. ResetTeaching 1 becomes "1", and Enum.Parse
			// returns ItemTypeChanged. A numeric string with no matching member, such as "5",
			// still parses to an unnamed value of 5. When ResetTeaching is null, ToString gives ""
			// and Enum.Parse throws ArgumentException, so check HasValue first.
			get { return (ResetTeachingOptions)Enum.Parse(typeof(ResetTeachingOptions), ResetTeaching.ToString()); }

		}

        /// <remarks>
        /// EnumValues = "0=No" "1=ItemTypeChanged"
        /// </remarks>
        public int? ResetTeaching
        {
            get 
            {
                Int32 value;
                // This is the raw integer that ResetTeaching_Enum parses; it is null when the key
                // is absent.
                if (TryGetValue("ResetTeaching", out value)) return value; 
                return null;
            }
        }    
    }

    /// <summary>
    /// Registers "ELVORIAFourier80PositionDescription" the same way as the class above. It exposes
    /// only MaxIndex and TubeType, read under the same keys as the BRUmicroESRPosition properties.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ELVORIAFourier80PositionDescription")]
    public class ELVORIAFourier80Position : DynamicModule, ITeachTarget
    {
        internal ELVORIAFourier80Position() { }

        /// <summary>
        /// Must stay identical to the string in the attribute above the class.
        /// </summary>
        public static new string TypeName { get { return "ELVORIAFourier80PositionDescription"; } }

        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(ELVORIAFourier80Position).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                // A missing "MaxIndex" gives null, and a stored value is widened to int? by
                // implicit conversion.
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }

        public IModuleReference TubeType
        {
            get 
            {
                IModuleReference value;
                // The result is null when no "TubeType" value can be read.
                if (TryGetValue("TubeType", out value)) return value; 
                return null;
            }
        }
    }

    /// <summary>
    /// Registers the reference rack model type; the class is declared as implementing IRack. All of
    /// its properties are read-only views over the stored values, and none of them writes back.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ELVORIAFourier80ReferenceRackDescription")]
    public class ELVORIAFourier80ReferenceRack : DynamicModule, IRack
    {
        internal ELVORIAFourier80ReferenceRack() { }

        public static new string TypeName { get { return "ELVORIAFourier80ReferenceRackDescription"; } }

        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(ELVORIAFourier80ReferenceRack).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public string Description
        {
            get 
            {
                String value;
                // String properties return null when the key is missing, so an empty string only
                // appears if one was stored.
                if (TryGetValue("Description", out value)) return value; 
                return null;
            }
        }

        public string TrayType
        {
            get 
            {
                String value;
                // TrayType, TrayVialTypeName and TrayContainerName are three separate keys; no
                // property derives one from another.
                if (TryGetValue("TrayType", out value)) return value; 
                return null;
            }
        }

        public string TrayVialTypeName
        {
            get 
            {
                String value;
                if (TryGetValue("TrayVialTypeName", out value)) return value; 
                return null;
            }
        }

        public string TrayContainerName
        {
            get 
            {
                String value;
                if (TryGetValue("TrayContainerName", out value)) return value; 
                return null;
            }
        }

        public IModuleReference TrayContainerReference
        {
            get 
            {
                IModuleReference value;
                // The name properties above and these reference properties are read independently,
                // so a name and its reference can disagree without any check here.
                if (TryGetValue("TrayContainerReference", out value)) return value; 
                return null;
            }
        }

        public IModuleReference TrayVialTypeReference
        {
            get 
            {
                IModuleReference value;
                if (TryGetValue("TrayVialTypeReference", out value)) return value; 
                return null;
            }
        }

        public int? Count
        {
            get 
            {
                Int32 value;
                // Count is returned as stored, with no comparison against MaxIndex or
                // CurrentIndex.
                if (TryGetValue("Count", out value)) return value; 
                return null;
            }
        }

        public int? SlotIndex
        {
            get 
            {
                Int32 value;
                // SlotIndex and SlotName come from different keys, and either may be null while
                // the other is set.
                if (TryGetValue("SlotIndex", out value)) return value; 
                return null;
            }
        }

        public string SlotName
        {
            get 
            {
                String value;
                if (TryGetValue("SlotName", out value)) return value; 
                return null;
            }
        }

        public bool? IsThreePointTaught
        {
            get 
            {
                Boolean value;
                // The nullable bool has three states: true, false, or null when
                // "IsThreePointTaught" is not present.
                if (TryGetValue("IsThreePointTaught", out value)) return value; 
                return null;
            }
        }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                // There is no range check between this value and CurrentIndex below; a caller
                // comparing them must handle either being null.
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }

        public IModuleReference RackItemType
        {
            get 
            {
                IModuleReference value;
                if (TryGetValue("RackItemType", out value)) return value; 
                return null;
            }
        }

        public int? CurrentIndex
        {
            get 
            {
                Int32 value;
                // The value is read again from the module on each access and is not cached, so
                // consecutive reads can differ if the stored value changes.
                if (TryGetValue("CurrentIndex", out value)) return value; 
                return null;
            }
        }
    }

    /// <summary>
    /// Registers the rack recovery model type. The class is declared as implementing
    /// IVolatileObjectFactory and exposes only MaxIndex.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ELVORIAFourier80ReferenceRackRecoveryDescription")]
    public class ELVORIAFourier80ReferenceRackRecovery : DynamicModule, IVolatileObjectFactory
    {
        internal ELVORIAFourier80ReferenceRackRecovery() { }

        public static new string TypeName { get { return "ELVORIAFourier80ReferenceRackRecoveryDescription"; } }

        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(ELVORIAFourier80ReferenceRackRecovery).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                // Absence of "MaxIndex" yields null rather than 0.
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }
    }

    /// <summary>
    /// Registers the rack bumper model type. The class is declared as implementing IMoveTarget and
    /// carries only MaxIndex.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ELVORIAFourier80ReferenceRackBumperDescription")]
    public class ELVORIAFourier80ReferenceRackBumper : DynamicModule, IMoveTarget
    {
        internal ELVORIAFourier80ReferenceRackBumper() { }

        public static new string TypeName { get { return "ELVORIAFourier80ReferenceRackBumperDescription"; } }

        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(ELVORIAFourier80ReferenceRackBumper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                // Reads the same "MaxIndex" key name used by every class in this namespace; each
                // instance resolves it against its own stored values.
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }
    }

    /// <summary>
    /// Registers "BRUNMRRackDescription". The keys match the reference rack above, plus RackType
    /// and PositionCount.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "BRUNMRRackDescription")]
    public class BRUNMRRack : DynamicModule, IRack
    {
        internal BRUNMRRack() { }

        public static new string TypeName { get { return "BRUNMRRackDescription"; } }

        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(BRUNMRRack).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public string Description
        {
            get 
            {
                String value;
                if (TryGetValue("Description", out value)) return value; 
                return null;
            }
        }

        public string TrayType
        {
            get 
            {
                String value;
                if (TryGetValue("TrayType", out value)) return value; 
                return null;
            }
        }

        public string TrayVialTypeName
        {
            get 
            {
                String value;
                if (TryGetValue("TrayVialTypeName", out value)) return value; 
                return null;
            }
        }

        public string TrayContainerName
        {
            get 
            {
                String value;
                if (TryGetValue("TrayContainerName", out value)) return value; 
                return null;
            }
        }

        public IModuleReference TrayContainerReference
        {
            get 
            {
                IModuleReference value;
                if (TryGetValue("TrayContainerReference", out value)) return value; 
                return null;
            }
        }

        public IModuleReference TrayVialTypeReference
        {
            get 
            {
                IModuleReference value;
                if (TryGetValue("TrayVialTypeReference", out value)) return value; 
                return null;
            }
        }

        public int? Count
        {
            get 
            {
                Int32 value;
                if (TryGetValue("Count", out value)) return value; 
                return null;
            }
        }

        public int? SlotIndex
        {
            get 
            {
                Int32 value;
                if (TryGetValue("SlotIndex", out value)) return value; 
                return null;
            }
        }

        public string SlotName
        {
            get 
            {
                String value;
                if (TryGetValue("SlotName", out value)) return value; 
                return null;
            }
        }

        public bool? IsThreePointTaught
        {
            get 
            {
                Boolean value;
                if (TryGetValue("IsThreePointTaught", out value)) return value; 
                return null;
            }
        }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }

        public IModuleReference RackType
        {
            get 
            {
                IModuleReference value;
                // RackType and RackItemType are distinct keys, so either reference may be null
                // independently.
                if (TryGetValue("RackType", out value)) return value; 
                return null;
            }
        }

        public IModuleReference RackItemType
        {
            get 
            {
                IModuleReference value;
                if (TryGetValue("RackItemType", out value)) return value; 
                return null;
            }
        }

        public int? PositionCount
        {
            get 
            {
                Int32 value;
                // PositionCount is a separate key from Count and MaxIndex, and no relationship
                // between them is enforced here.
                if (TryGetValue("PositionCount", out value)) return value; 
                return null;
            }
        }

        public int? CurrentIndex
        {
            get 
            {
                Int32 value;
                // The value is returned as stored, or null; a caller must check it against
                // MaxIndex itself.
                if (TryGetValue("CurrentIndex", out value)) return value; 
                return null;
            }
        }
    }

    /// <summary>
    /// Registers "BRUNMRHeaterDescription". The class is declared as implementing IAgitator and
    /// exposes temperature, drive state, conversion and calibration values.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "BRUNMRHeaterDescription")]
    public class BRUNMRHeater : DynamicModule, IAgitator
    {
        internal BRUNMRHeater() { }

        public static new string TypeName { get { return "BRUNMRHeaterDescription"; } }

        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(BRUNMRHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        public int? MaxIndex
        {
            get 
            {
                Int32 value;
                if (TryGetValue("MaxIndex", out value)) return value; 
                return null;
            }
        }

        public Quantity MaxTemperature
        {
            get 
            {
                Quantity value;
                // Quantity is returned as an object, or null when the key is missing. No check
                // here keeps MinTemperature at or below MaxTemperature.
                if (TryGetValue("MaxTemperature", out value)) return value; 
                return null;
            }
        }

        public Quantity MinTemperature
        {
            get 
            {
                Quantity value;
                if (TryGetValue("MinTemperature", out value)) return value; 
                return null;
            }
        }

        public Quantity StandbyTemperature
        {
            get 
            {
                Quantity value;
                if (TryGetValue("StandbyTemperature", out value)) return value; 
                return null;
            }
        }

        public Quantity TemperatureSetpoint
        {
            get 
            {
                Quantity value;
                // The setpoint is read as stored; this getter applies no clamping to the
                // Min/MaxTemperature range.
                if (TryGetValue("TemperatureSetpoint", out value)) return value; 
                return null;
            }
        }

        public bool? StandbyTempControl
        {
            get 
            {
                Boolean value;
                // Null means the "StandbyTempControl" key is absent, which is distinct from an
                // explicit false.
                if (TryGetValue("StandbyTempControl", out value)) return value; 
                return null;
            }
        }

        public Quantity ActualTemperature
        {
            get 
            {
                Quantity value;
                if (TryGetValue("ActualTemperature", out value)) return value; 
                return null;
            }
        }

        public int? DeviceWriteMapId
        {
            get 
            {
                Int32 value;
                // The integer is returned unchanged, with no lookup or validation.
                if (TryGetValue("DeviceWriteMapId", out value)) return value; 
                return null;
            }
        }

		/// <summary>
		/// Defined values run 0–27 and then 128–132. Codes between 28 and 127, or above 132, have
		/// no member, yet they still parse to unnamed values.
		/// </summary>
		public enum DeviceErrorOptions
		{
			None = 0, 
			PllNotLocked = 1,
			ComputingTime = 2, 
			I2tLimitMotorOrDrive = 3,
			CurrentLimitMotorOrDrive = 4,
			BridgeVoltageOutOfRange = 5,
			BridgeOverCurrentLimit = 6,
			/// <summary>
			/// OverCurrentOrMidVoltageError shares the value 6 with BridgeOverCurrentLimit,
			/// matching the ";;" pair in the remark. A parsed 6 compares equal to both names, so
			/// check with == on the value, not with ToString.
			/// </summary>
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
			HalfbridgeDefect = 128,
			TempSensDefect = 129,
			HeaterCartridgeDefect = 130,
			DriveBeltError = 131,
			StepperIcTempLimit = 132		}

		public DeviceErrorOptions DeviceError_Enum
		{
			// DeviceError 130 becomes "130", which parses to HeaterCartridgeDefect. A null
			// DeviceError produces "" and Enum.Parse throws ArgumentException, so test HasValue
			// first.
			get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()); }

		}

        /// <remarks>
        /// EnumValues = "0=None" "1=PllNotLocked" "2=ComputingTime" "3=I2tLimitMotorOrDrive" "4=CurrentLimitMotorOrDrive" "5=BridgeVoltageOutOfRange" "6=BridgeOverCurrentLimit  ;; OverCurrentOrMidVoltageError" "7=TemperatureLimit" "8=VoltageOutOfRange" "9=ExternalError" "10=NoValidTamaCodeAvailable" "11=InvalidPersistentParameters" "12=TamaOutOfMemory" "13=TamaDivisionByZero" "14=TamaNullReference" "15=TamaIndexOutOfRange" "16=TamaCorruptedState" "17=MonitorIsNotRunning" "18=InvalidEepromData" "19=EepromWriteOperationFailed" "20=SafeTorqueOffActiveWarning" "21=SafeTorqueOffInconsistent" "22=SafeTorqueOffStartupTestFailure" "23=SafeTorqueOffPulseTestFailure" "24=SafeTorqueOffTemperatureLimit" "25=PhaseShort" "26=MidVoltageOutOfRange" "27=PowerLinesNotOk" "128=HalfbridgeDefect" "129=TempSensDefect" "130=HeaterCartridgeDefect" "131=DriveBeltError" "132=StepperIcTempLimit"
        /// </remarks>
        public int? DeviceError
        {
            get 
            {
                Int32 value;
                // This is the raw error code behind DeviceError_Enum; it is null when the key is
                // absent.
                if (TryGetValue("DeviceError", out value)) return value; 
                return null;
            }
        }

		public enum DeviceStateOptions
		{
			/// <summary>
			/// The only negative member. Enum.Parse accepts "-1", so a DeviceState of -1 maps to
			/// StartUp.
			/// </summary>
			StartUp = -1, 
			NotReadyToSwitchOn = 0, 
			ReadyToSwitchOn = 1, 
			Operational = 2, 
			FaultReactionActive = 3, 
			FaultPending = 4		}

		public DeviceStateOptions DeviceState_Enum
		{
			// The same text round-trip as the other _Enum properties applies: 3 gives "3", which
			// gives FaultReactionActive, while a null DeviceState throws ArgumentException.
			get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()); }

		}

        /// <remarks>
        /// EnumValues = "-1=StartUp" "0=NotReadyToSwitchOn" "1=ReadyToSwitchOn" "2=Operational" "3=FaultReactionActive" "4=FaultPending"
        /// </remarks>
        public int? DeviceState
        {
            get 
            {
                Int32 value;
                if (TryGetValue("DeviceState", out value)) return value; 
                return null;
            }
        }

        public double? DynRedFactor
        {
            get 
            {
                Double value;
                // The double is returned unchanged, or null; no scaling is applied here.
                if (TryGetValue("DynRedFactor", out value)) return value; 
                return null;
            }
        }

        public bool? IsHomed
        {
            get 
            {
                Boolean value;
                // A null result means the "IsHomed" key was not found, not that homing failed.
                if (TryGetValue("IsHomed", out value)) return value; 
                return null;
            }
        }

        public Quantity ActualPosition
        {
            get 
            {
                Quantity value;
                if (TryGetValue("ActualPosition", out value)) return value; 
                return null;
            }
        }

        public double? GearTransmissionRatio
        {
            get 
            {
                Double value;
                // Each of these factors is returned raw. Nothing in this class multiplies
                // positions or speeds by them, so any conversion happens in the caller.
                if (TryGetValue("GearTransmissionRatio", out value)) return value; 
                return null;
            }
        }

        public double? LengthConversionFactor
        {
            get 
            {
                Double value;
                if (TryGetValue("LengthConversionFactor", out value)) return value; 
                return null;
            }
        }

        public double? VelocityConversionFactor
        {
            get 
            {
                Double value;
                if (TryGetValue("VelocityConversionFactor", out value)) return value; 
                return null;
            }
        }

        public double? AccelerationConversionFactor
        {
            get 
            {
                Double value;
                if (TryGetValue("AccelerationConversionFactor", out value)) return value; 
                return null;
            }
        }

        public Quantity CalibrationTemperature1
        {
            get 
            {
                Quantity value;
                // The two calibration temperatures are separate keys, and there is no ordering
                // check between them.
                if (TryGetValue("CalibrationTemperature1", out value)) return value; 
                return null;
            }
        }

        public Quantity CalibrationTemperature2
        {
            get 
            {
                Quantity value;
                if (TryGetValue("CalibrationTemperature2", out value)) return value; 
                return null;
            }
        }

        public Quantity TemperatureSensorOffset
        {
            get 
            {
                Quantity value;
                // The offset is a Quantity while the gain below is a plain double, so a caller
                // combining them must handle the types differently.
                if (TryGetValue("TemperatureSensorOffset", out value)) return value; 
                return null;
            }
        }

        public double? TemperatureSensorGain
        {
            get 
            {
                Double value;
                if (TryGetValue("TemperatureSensorGain", out value)) return value; 
                return null;
            }
        }

        public int? PositionCount
        {
            get 
            {
                Int32 value;
                // Null is returned when the "PositionCount" key cannot be read.
                if (TryGetValue("PositionCount", out value)) return value; 
                return null;
            }
        }

        public Quantity HomeSpd
        {
            get 
            {
                Quantity value;
                // HomeSpd is read under the literal key "HomeSpd", so renaming the property would
                // not change the key.
                if (TryGetValue("HomeSpd", out value)) return value; 
                return null;
            }
        }

        public IModuleReference ItemType
        {
            get 
            {
                IModuleReference value;
                // The getter returns null when the "ItemType" key is missing, so callers must
                // null-check before use.
                if (TryGetValue("ItemType", out value)) return value; 
                return null;
            }
        }
    }
}
#pragma warning restore 1591
