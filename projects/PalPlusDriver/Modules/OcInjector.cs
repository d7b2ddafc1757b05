/*
 * Exposes an OC injector module's state and settings from DynamicModule's key/value store: homing,
 * position, gearing and conversion factors, speeds, needle penetration and tolerances. Every
 * getter passes its own name as the key to TryGetValue and returns null on a miss, wrapping value
 * types in nullables. Device error and state codes are read as raw integers and also converted to
 * nested enums by parsing the number's text with Enum.Parse. These nested enums are separate types
 * from the like-named ones in IOInterface, so values cannot be assigned between them without a
 * cast.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "OcInjectorDescription")]
    public class OcInjector : DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IInjector, IMoveTarget
    {
        internal OcInjector() { }
        public static string TypeName { get { return "OcInjectorDescription"; } }
        /// <summary>
        /// Looks up the DriverModelObject attribute on this class by reflection; taking element [0]
        /// depends on the attribute above remaining on the class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(OcInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public string Type { get { string value; if (TryGetValue("Type", out value)) { return value; } return null; } }
        public int? MaxIndex { get { int value; if (TryGetValue("MaxIndex", out value)) { return value; } return null; } }
        public int? DeviceWriteMapId { get { int value; if (TryGetValue("DeviceWriteMapId", out value)) { return value; } return null; } }
        
        public enum DeviceErrorOptions { None = 0, PllNotLocked = 1, ComputingTime = 2, I2tLimitMotorOrDrive = 3, CurrentLimitMotorOrDrive = 4, BridgeVoltageOutOfRange = 5, BridgeOverCurrentLimit = 6, OverCurrentOrMidVoltageError = 6, TemperatureLimit = 7,
            VoltageOutOfRange = 8, ExternalError = 9, NoValidTamaCodeAvailable = 10, InvalidPersistentParameters = 11, TamaOutOfMemory = 12, TamaDivisionByZero = 13, TamaNullReference = 14, TamaIndexOutOfRange = 15, TamaCorruptedState = 16,
            MonitorIsNotRunning = 17, InvalidEepromData = 18, EepromWriteOperationFailed = 19, SafeTorqueOffActiveWarning = 20, SafeTorqueOffInconsistent = 21, SafeTorqueOffStartupTestFailure = 22, SafeTorqueOffPulseTestFailure = 23,
            /// <summary>
            /// Codes 0 to 128 carry the same names as IOInterface.DeviceErrorOptions, but codes 129
            /// to 132 name different faults here, so the same number reads differently depending on
            /// which module reported it.
            /// </summary>
            SafeTorqueOffTemperatureLimit = 24, PhaseShort = 25, MidVoltageOutOfRange = 26, PowerLinesNotOk = 27, HalfbridgeDefect = 128, TempSensDefect = 129, HeaterCartridgeDefect = 130, DriveBeltError = 131, StepperIcTempLimit = 132 }
        /// <summary>
        /// A null DeviceError formats as an empty string and makes Enum.Parse throw
        /// ArgumentException. A code such as 6 parses to the value shared by BridgeOverCurrentLimit
        /// and OverCurrentOrMidVoltageError.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum { get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()); } }
        public int? DeviceError { get { int value; if (TryGetValue("DeviceError", out value)) { return value; } return null; } }
        public enum DeviceStateOptions { StartUp = -1, NotReadyToSwitchOn = 0, ReadyToSwitchOn = 1, Operational = 2, FaultReactionActive = 3, FaultPending = 4 }
        /// <summary>
        /// A DeviceState of 4 becomes the text "4" and parses to FaultPending; an undefined code
        /// such as 9 still parses, giving an unnamed enum value rather than an error.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum { get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()); } }
        public int? DeviceState { get { int value; if (TryGetValue("DeviceState", out value)) { return value; } return null; } }
        public double? DynRedFactor { get { double value; if (TryGetValue("DynRedFactor", out value)) { return value; } return null; } }
        /// <summary>
        /// IsHomed, HomingDirection, HomingPosition and Opened are each nullable, so callers must
        /// tell a missing key apart from false.
        /// </summary>
        public bool? IsHomed { get { bool value; if (TryGetValue("IsHomed", out value)) { return value; } return null; } }
        public Quantity ActualPosition { get { Quantity value; if (TryGetValue("ActualPosition", out value)) { return value; } return null; } }
        public bool? HomingDirection { get { bool value; if (TryGetValue("HomingDirection", out value)) { return value; } return null; } }
        public bool? HomingPosition { get { bool value; if (TryGetValue("HomingPosition", out value)) { return value; } return null; } }
        public bool? Opened { get { bool value; if (TryGetValue("Opened", out value)) { return value; } return null; } }
        /// <summary>
        /// The ratio and the conversion factors are plain doubles carrying no unit, whereas speeds
        /// and positions come back as Quantity objects.
        /// </summary>
        public double? GearTransmissionRatio { get { double value; if (TryGetValue("GearTransmissionRatio", out value)) { return value; } return null; } }
        public double? LengthConversionFactor { get { double value; if (TryGetValue("LengthConversionFactor", out value)) { return value; } return null; } }
        public double? VelocityConversionFactor { get { double value; if (TryGetValue("VelocityConversionFactor", out value)) { return value; } return null; } }
        public double? AccelerationConversionFactor { get { double value; if (TryGetValue("AccelerationConversionFactor", out value)) { return value; } return null; } }
        public Quantity HomeSpd { get { Quantity value; if (TryGetValue("HomeSpd", out value)) { return value; } return null; } }
        public Quantity OpenSpeed { get { Quantity value; if (TryGetValue("OpenSpeed", out value)) { return value; } return null; } }
        public Quantity CloseSpeed { get { Quantity value; if (TryGetValue("CloseSpeed", out value)) { return value; } return null; } }
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue("PenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue("DepenetrationSpeed", out value)) { return value; } return null; } }
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue("DefNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue("MaxNdlPenetrDepth", out value)) { return value; } return null; } }
        public Quantity MagnetOffset { get { Quantity value; if (TryGetValue("MagnetOffset", out value)) { return value; } return null; } }
        public Quantity ZTolerance { get { Quantity value; if (TryGetValue("ZTolerance", out value)) { return value; } return null; } }
        public Quantity PositionTolerance { get { Quantity value; if (TryGetValue("PositionTolerance", out value)) { return value; } return null; } }
    }
}
