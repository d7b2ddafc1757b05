/*
 * Exposes an agitator module's settings and live device readings as typed, read-only properties
 * over the named values held by the DynamicModule base. Each getter asks the inherited TryGetValue
 * for one string key and turns a miss into null, so absent and present values stay distinct.
 * Integer codes read this way also have _Enum companions that convert them into nested option
 * enums through Enum.Parse. Six numbered slot groups repeat the same config, vial-type and
 * reserved trio. The class attribute and the static TypeName carry the same model name as two
 * separate literals.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation;
using System.Reflection;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The model name given here is what Metadata reads back, and it must match the literal in
    /// TypeName; the two are written separately, so changing one alone leaves them disagreeing.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "AgitatorDescription")]
    public class Agitator : DynamicModule, IAgitator
    {
        #region constructor/overrides
        /// <summary>
        /// Internal, so only code in the same assembly can create an agitator; outside callers
        /// receive instances rather than build them.
        /// </summary>
        internal Agitator() { }

        /// <summary>
        /// Gives the model name as a static value, so code can refer to it without an instance or a
        /// reflection lookup.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "AgitatorDescription";
            }
        }

        /// <summary>
        /// Looks the attribute up by reflection on every call; indexing [0] holds because the
        /// attribute is applied to this class, and passing false keeps attributes from base classes
        /// out of the result.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return ((typeof(Agitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute);
            }
        }
        #endregion constructor/overrides
        /// <summary>
        /// Returns null when the key is absent rather than whatever TryGetValue left in val, so a
        /// missing setting is not mistaken for zero.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("MaxIndex", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Reference-typed values need no nullable wrapper: a miss gives null directly, and a hit
        /// returns the Quantity that TryGetValue produced.
        /// </summary>
        public Quantity MaxTemperature
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("MaxTemperature", out val) ? val : null;
            }
        }
        public Quantity MinTemperature
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("MinTemperature", out val) ? val : null;
            }
        }
        public Quantity StandbyTemperature
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("StandbyTemperature", out val) ? val : null;
            }
        }
        public Quantity TemperatureSetpoint
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("TemperatureSetpoint", out val) ? val : null;
            }
        }
        public bool? StandbyTempControl
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("StandbyTempControl", out val);
                return exists ? (bool?)val : null;
            }
        }
        public Quantity ActualTemperature
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("ActualTemperature", out val) ? val : null;
            }
        }
        /// <summary>
        /// Same nullable pattern as MaxIndex; a missing id reads as null, never as 0.
        /// </summary>
        public int? DeviceWriteMapId
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("DeviceWriteMapId", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Converts DeviceError by printing the number and parsing the text back, so a stored 7
        /// becomes TemperatureLimit. Enum.Parse accepts numeric text even with no matching member,
        /// so a stored 40 returns (DeviceErrorOptions)40 instead of failing. DeviceError must be
        /// present: when it is null, Enum.Parse throws rather than returning a value.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
            }
        }
        /// <summary>
        /// Codes 0 to 27 are contiguous, then the list jumps to 128 through 132; any number in the
        /// gap parses to an unnamed value through DeviceError_Enum.
        /// </summary>
        public enum DeviceErrorOptions
        {
            None = 0,
            PllNotLocked = 1,
            ComputingTime = 2,
            I2tLimitMotorOrDrive = 3,
            CurrentLimitMotorOrDrive = 4,
            BridgeVoltageOutOfRange = 5,
            /// <summary>
            /// This name and BridgeOverCurrentLimit both hold 6, so a parsed 6 compares equal to
            /// either, and the language does not fix which of the two names ToString prints.
            /// </summary>
            OverCurrentOrMidVoltageError= 6,
            BridgeOverCurrentLimit = 6,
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
		    StepperIcTempLimit = 132
        }
        
        /// <summary>
        /// Raw code behind DeviceError_Enum; read this one first when the value may be absent,
        /// since the enum form throws on null.
        /// </summary>
        public int? DeviceError
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("DeviceError", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Same text round trip as DeviceError_Enum: a stored -1 parses to StartUp because
        /// Enum.Parse handles the sign, and a null DeviceState throws.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
            }
        }
        /// <summary>
        /// StartUp is the only negative member; the rest run from 0 to 4 in order.
        /// </summary>
        public enum DeviceStateOptions
        {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn =1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4
        }
        
        public int? DeviceState
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("DeviceState", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Read as a plain double here, with no unit attached.
        /// </summary>
        public double? DynRedFactor
        {
            get
            {
                double val;
                bool exists = TryGetValue<double>("DynRedFactor", out val);
                return exists ? (double?)val : null;
            }
        }
        /// <summary>
        /// Null means no homing flag is stored, which is not the same as false.
        /// </summary>
        public bool? IsHomed
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("IsHomed", out val);
                return exists ? (bool?)val : null;
            }
        }
        public Quantity ActualPosition
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("ActualPosition", out val) ? val : null;
            }
        }
        public Quantity CalibrationTemperature1
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("CalibrationTemperature1", out val) ? val : null;
            }
        }
        public Quantity CalibrationTemperature2
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("CalibrationTemperature2", out val) ? val : null;
            }
        }
        public Quantity TemperatureSensorOffset
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("TemperatureSensorOffset", out val) ? val : null;
            }
        }
        public double? TemperatureSensorGain
        {
            get
            {
                double val;
                bool exists = TryGetValue<double>("TemperatureSensorGain", out val);
                return exists ? (double?)val : null;
            }
        }
        public double? GearTransmissionRatio
        {
            get
            {
                double val;
                bool exists = TryGetValue<double>("GearTransmissionRatio", out val);
                return exists ? (double?)val : null;
            }
        }
        public Quantity HomeSpd
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("HomeSpd", out val) ? val : null;
            }
        }
        /// <summary>
        /// The three conversion factors are bare doubles, each read on its own; nothing here checks
        /// them for zero or sign.
        /// </summary>
        public double? LengthConversionFactor
        {
            get
            {
                double val;
                bool exists = TryGetValue<double>("LengthConversionFactor", out val);
                return exists ? (double?)val : null;
            }
        }
        public double? VelocityConversionFactor
        {
            get
            {
                double val;
                bool exists = TryGetValue<double>("VelocityConversionFactor", out val);
                return exists ? (double?)val : null;
            }
        }
        public double? AccelerationConversionFactor
        {
            get
            {
                double val;
                bool exists = TryGetValue<double>("AccelerationConversionFactor", out val);
                return exists ? (double?)val : null;
            }
        }
        public int? PositionCount
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("PositionCount", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// A stored 2 parses to Warning; as with the other _Enum properties, an absent BeltState
        /// makes Enum.Parse throw.
        /// </summary>
        public BeltStateOptions BeltState_Enum
        {
            get
            {
                return (BeltStateOptions)Enum.Parse(typeof(BeltStateOptions), this.BeltState.ToString());
            }
        }
        /// <summary>
        /// No explicit values, so members take 0 to 3 in declaration order; reordering or inserting
        /// a member would change what each stored number means.
        /// </summary>
        public enum BeltStateOptions
        {
            Unknown,
            OK,
            Warning,
            Error
        }
        
        public int? BeltState
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("BeltState", out val);
                return exists ? (int?)val : null;
            }
        }
        public Quantity ActualBeltSlip
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("ActualBeltSlip", out val) ? val : null;
            }
        }
        public CoverPlateTypeOptions CoverPlateType_Enum
        {
            get
            {
                return (CoverPlateTypeOptions)Enum.Parse(typeof(CoverPlateTypeOptions), this.CoverPlateType.ToString());
            }
        }
        /// <summary>
        /// Implicit values 0, 1 and 2; inserting a member before Perforated would shift its number.
        /// </summary>
        public enum CoverPlateTypeOptions
        {
            NotSpecified,
            Standard,
            Perforated
        }
        
        public int? CoverPlateType
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("CoverPlateType", out val);
                return exists ? (int?)val : null;
            }
        }
        public CoverPlateOpenStrategyOptions CoverPlateOpenStrategy_Enum
        {
            get
            {
                return (CoverPlateOpenStrategyOptions)Enum.Parse(typeof(CoverPlateOpenStrategyOptions), this.CoverPlateOpenStrategy.ToString());
            }
        }
        /// <summary>
        /// Only 0 and 1 are named; any other stored number still parses, to an unnamed value.
        /// </summary>
        public enum CoverPlateOpenStrategyOptions
        {
            Automatic = 0,
            OpenAlways = 1
        }
        
        public int? CoverPlateOpenStrategy
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("CoverPlateOpenStrategy", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Pos1 through Pos6 each repeat this trio of config text, vial-type reference and reserved
        /// flag under keys that differ only by slot number, so adding a slot means adding all three
        /// properties with their keys.
        /// </summary>
        public string Pos1Config
        {
            get
            {

                string val;
                return TryGetValue<string>("Pos1Config", out val) ? val : null;
            }
        }
        /// <summary>
        /// Returns the stored reference as is; this getter does not resolve it to a module.
        /// </summary>
        public IModuleReference Pos1VialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("Pos1VialType", out val) ? val : null;
            }
        }
        /// <summary>
        /// A missing flag gives null, not false, so callers decide how to treat an unknown
        /// reservation.
        /// </summary>
        public bool? Pos1Reserved
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("Pos1Reserved", out val);
                return exists ? (bool?)val : null;
            }
        }
        public string Pos2Config
        {
            get
            {

                string val;
                return TryGetValue<string>("Pos2Config", out val) ? val : null;
            }
        }
        public IModuleReference Pos2VialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("Pos2VialType", out val) ? val : null;
            }
        }
        public bool? Pos2Reserved
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("Pos2Reserved", out val);
                return exists ? (bool?)val : null;
            }
        }
        public string Pos3Config
        {
            get
            {

                string val;
                return TryGetValue<string>("Pos3Config", out val) ? val : null;
            }
        }
        public IModuleReference Pos3VialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("Pos3VialType", out val) ? val : null;
            }
        }
        public bool? Pos3Reserved
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("Pos3Reserved", out val);
                return exists ? (bool?)val : null;
            }
        }
        public string Pos4Config
        {
            get
            {

                string val;
                return TryGetValue<string>("Pos4Config", out val) ? val : null;
            }
        }
        public IModuleReference Pos4VialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("Pos4VialType", out val) ? val : null;
            }
        }
        public bool? Pos4Reserved
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("Pos4Reserved", out val);
                return exists ? (bool?)val : null;
            }
        }
        public string Pos5Config
        {
            get
            {

                string val;
                return TryGetValue<string>("Pos5Config", out val) ? val : null;
            }
        }
        public IModuleReference Pos5VialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("Pos5VialType", out val) ? val : null;
            }
        }
        public bool? Pos5Reserved
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("Pos5Reserved", out val);
                return exists ? (bool?)val : null;
            }
        }
        public string Pos6Config
        {
            get
            {

                string val;
                return TryGetValue<string>("Pos6Config", out val) ? val : null;
            }
        }
        public IModuleReference Pos6VialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("Pos6VialType", out val) ? val : null;
            }
        }
        /// <summary>
        /// Last of the six slot groups.
        /// </summary>
        public bool? Pos6Reserved
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("Pos6Reserved", out val);
                return exists ? (bool?)val : null;
            }
        }
    }
}
