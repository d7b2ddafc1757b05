/*
 * Reads the status and settings of an I/O interface module from the key/value store held by
 * DynamicModule, returning null for any key TryGetValue cannot supply. Raw integer codes for
 * device error, device state and beep volume each have an _Enum companion that converts the number
 * to a nested enum by formatting it as text and parsing it with Enum.Parse. The class is internal,
 * so it is visible only inside its assembly.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "IOInterfaceDescription")]
    internal class IOInterface : DynamicModule
    {
        internal IOInterface() { }
        public static string TypeName { get { return "IOInterfaceDescription"; } }
        /// <summary>
        /// Finds this class's own DriverModelObject attribute by reflection; taking element [0]
        /// relies on the attribute above staying on the class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(IOInterface).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        
        public int? DeviceWriteMapId { get { int value; if (TryGetValue("DeviceWriteMapId", out value)) { return value; } return null; } }

        /// <summary>
        /// Two names share code 6, so a device error of 6 compares equal to both
        /// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError.
        /// </summary>
        public enum DeviceErrorOptions { None = 0, PllNotLocked = 1, ComputingTime = 2, I2tLimitMotorOrDrive = 3, CurrentLimitMotorOrDrive = 4, BridgeVoltageOutOfRange = 5, BridgeOverCurrentLimit = 6, OverCurrentOrMidVoltageError = 6, TemperatureLimit = 7,
            VoltageOutOfRange = 8, ExternalError = 9, NoValidTamaCodeAvailable = 10, InvalidPersistentParameters = 11, TamaOutOfMemory = 12, TamaDivisionByZero = 13, TamaNullReference = 14, TamaIndexOutOfRange = 15, TamaCorruptedState = 16,
            MonitorIsNotRunning = 17, InvalidEepromData = 18, EepromWriteOperationFailed = 19, SafeTorqueOffActiveWarning = 20, SafeTorqueOffInconsistent = 21, SafeTorqueOffStartupTestFailure = 22, SafeTorqueOffPulseTestFailure = 23,
            SafeTorqueOffTemperatureLimit = 24, PhaseShort = 25, MidVoltageOutOfRange = 26, PowerLinesNotOk = 27, HalfbridgeDefect = 128, PalbusVoltageIntLeftOutOfRange = 129, PalbusVoltageIntRightOutOfRange = 130, PalbusVoltageExtLeftOutOfRange = 131, PalbusVoltageExtRightOutOfRange = 132 }
        /// <summary>
        /// Requires DeviceError to have a value: a null int? formats as an empty string, which
        /// Enum.Parse rejects with ArgumentException. A number missing from the enum, such as 200,
        /// parses to an unnamed value 200 rather than failing.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum { get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()); } }
        public int? DeviceError { get { int value; if (TryGetValue("DeviceError", out value)) { return value; } return null; } }
        public enum DeviceStateOptions { StartUp = -1, NotReadyToSwitchOn = 0, ReadyToSwitchOn = 1, Operational = 2, FaultReactionActive = 3, FaultPending = 4 }
        /// <summary>
        /// A DeviceState of -1 formats as "-1", which Enum.Parse accepts and maps to StartUp; a
        /// null state throws, as in DeviceError_Enum.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum { get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()); } }
        public int? DeviceState { get { int value; if (TryGetValue("DeviceState", out value)) { return value; } return null; } }
        /// <summary>
        /// The values are not contiguous: a stored volume of 5 maps to Option3, while 4 parses to
        /// an unnamed value.
        /// </summary>
        public enum BeepVolumeOptions { Option1 = 2, Option2 = 3, Option3 = 5, Option4 = 8, Option5 = 33 }
        public BeepVolumeOptions BeepVolume_Enum { get { return (BeepVolumeOptions)Enum.Parse(typeof(BeepVolumeOptions), BeepVolume.ToString()); } }
        public int? BeepVolume { get { int value; if (TryGetValue("BeepVolume", out value)) { return value; } return null; } }
        public bool? BeepBeforeMove { get { bool value; if (TryGetValue("BeepBeforeMove", out value)) { return value; } return null; } }
        public int? ReferencePointId { get { int value; if (TryGetValue("ReferencePointId", out value)) { return value; } return null; } }
        public bool? CreateReferencePointId { get { bool value; if (TryGetValue("CreateReferencePointId", out value)) { return value; } return null; } }
        public EuclideanVector TeachingReference { get { EuclideanVector value; if (TryGetValue("TeachingReference", out value)) { return value; } return null; } }
        public EuclideanVector TeachingReferenceRightArm { get { EuclideanVector value; if (TryGetValue("TeachingReferenceRightArm", out value)) { return value; } return null; } }
        public Quantity CpuTemperature { get { Quantity value; if (TryGetValue("CpuTemperature", out value)) { return value; } return null; } }
    }
}
