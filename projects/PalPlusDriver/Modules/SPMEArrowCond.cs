using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    #region SPMEArrowCond 

    /// <summary>
    /// The attribute's name string must stay identical to TypeName. This module adds two
    /// calibration temperatures and the gas valve state to the conditioning station parameters.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "SPMEArrowCondDescription")]
    public class SPMEArrowCond : DynamicModule, IConditioningStation, ITeachTarget, ITemperatureControl, IGasValve
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the view.
        /// </summary>
        internal SPMEArrowCond()
        {
        }

        public static string TypeName { get { return "SPMEArrowCondDescription"; } }

        /// <summary>
        /// Indexing [0] below throws if the DriverModelObject attribute is taken off this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(SPMEArrowCond).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// the maximum index allowed for this module
        /// </summary>
        /// <remarks>READ-ONLY, module</remarks>
        public int? MaxIndex { get { int value; if (TryGetValue<int>("MaxIndex", out value)) { return value; } return null; } }

        /// <summary>
        /// the maximum temperature setpoint allowed for this module
        /// </summary>
        public Quantity MaxTemperature { get { Quantity value; if (TryGetValue<Quantity>("MaxTemperature", out value)) { return value; } return null; } }

        /// <summary>
        /// the minimum temperature setpoint allowed for this module
        /// </summary>
        public Quantity MinTemperature { get { Quantity value; if (TryGetValue<Quantity>("MinTemperature", out value)) { return value; } return null; } }

        /// <summary>
        /// the standby temperature
        /// </summary>
        public Quantity StandbyTemperature { get { Quantity value; if (TryGetValue<Quantity>("StandbyTemperature", out value)) { return value; } return null; } }

        /// <summary>
        /// the temperature setpoint
        /// </summary>
        public Quantity TemperatureSetpoint { get { Quantity value; if (TryGetValue<Quantity>("TemperatureSetpoint", out value)) { return value; } return null; } }

        /// <summary>
        /// defines whether the standby temperature control is switched on or not
        /// </summary>
        public bool? StandbyTempControl { get { bool value; if (TryGetValue<bool>("StandbyTempControl", out value)) { return value; } return null; } }

        /// <summary>
        /// the actual, measured temperature
        /// </summary>
        public Quantity ActualTemperature { get { Quantity value; if (TryGetValue<Quantity>("ActualTemperature", out value)) { return value; } return null; } }

        /// <remarks>READ-ONLY</remarks>
        public int? DeviceWriteMapId { get { int value; if (TryGetValue<int>("DeviceWriteMapId", out value)) { return value; } return null; } }

        /// <summary>
        /// possible values for <see cref="DeviceError"/>
        /// </summary>
        public enum DeviceErrorOptions
        {
            /// <summary>
            /// DeviceError_Enum parses the number's text, so these numeric values, not the names,
            /// must match the device's error codes.
            /// </summary>
            None = 0, // No Error
            PllNotLocked = 1, // PllNotLocked
            ComputingTime = 2, // ComputingTime
            I2tLimitMotorOrDrive = 3, // I2tLimitMotorOrDrive
            CurrentLimitMotorOrDrive = 4, // CurrentLimitMotorOrDrive
            BridgeVoltageOutOfRange = 5, // BridgeVoltageOutOfRange
            BridgeOverCurrentLimit = 6, // BridgeOverCurrentLimit
            /// <summary>
            /// This shares the value 6 with BridgeOverCurrentLimit. A code of 6 equals both
            /// members, and ToString may return either name.
            /// </summary>
            OverCurrentOrMidVoltageError = 6, // OverCurrentOrMidVoltageError
            TemperatureLimit = 7, // TemperatureLimit
            VoltageOutOfRange = 8, // VoltageOutOfRange
            ExternalError = 9, // ExternalError
            NoValidTamaCodeAvailable = 10, // NoValidTamaCodeAvailable
            InvalidPersistentParameters = 11, // InvalidPersistentParameters
            TamaOutOfMemory = 12, // TamaOutOfMemory
            TamaDivisionByZero = 13, // TamaDivisionByZero
            TamaNullReference = 14, // TamaNullReference
            TamaIndexOutOfRange = 15, // TamaIndexOutOfRange
            TamaCorruptedState = 16, // TamaCorruptedState
            MonitorIsNotRunning = 17, // MonitorIsNotRunning
            InvalidEepromData = 18, // InvalidEepromData
            EepromWriteOperationFailed = 19, // EepromWriteOperationFailed
            SafeTorqueOffActiveWarning = 20, // STO_Active_warning
            SafeTorqueOffInconsistent = 21, // STO_Inconsistent
            SafeTorqueOffStartupTestFailure = 22, // STO_StartupTestFailure
            SafeTorqueOffPulseTestFailure = 23, // STO_PulseTestFailure
            SafeTorqueOffTemperatureLimit = 24, // STO_Temperature_Limit
            PhaseShort = 25, // PhaseShort
            MidVoltageOutOfRange = 26, // MidVoltageOutOfRange
            PowerLinesNotOk = 27, // PowerLinesNotOk
            /// <summary>
            /// The codes jump from 27 to 128. A number with no member still parses, as an unnamed
            /// enum value. For example, 50 yields (DeviceErrorOptions)50.
            /// </summary>
            HalfbridgeDefect = 128, // HalfbridgeDefect
            TempSensDefect = 129, // TempSensDefect
            HeaterCartridgeDefect = 130, // HeaterCartridgeDefect
            DriveBeltError = 131, // DriveBeltError
            StepperIcTempLimit = 132, // StepperIcTempLimit
        }

        /// <summary>
        /// fit enum <see cref="DeviceErrorOptions"/> values to available parameter options
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum { get { return (DeviceErrorOptions)System.Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()); } }

        /// <summary>
        /// module error number
        /// </summary>
        /// <remarks>READ-ONLY</remarks>
        public int? DeviceError { get { int value; if (TryGetValue<int>("DeviceError", out value)) { return value; } return null; } }

        /// <summary>
        /// possible values for <see cref="DeviceState"/>
        /// </summary>
        public enum DeviceStateOptions
        {
            /// <summary>
            /// Enum.Parse accepts the text "-1", so StartUp maps the same way as the non-negative
            /// states. When DeviceState is null, DeviceState_Enum passes no number to Parse, which
            /// throws ArgumentException.
            /// </summary>
            StartUp = -1, // StartUp
            NotReadyToSwitchOn = 0, // NotReadyToSwitchOn
            ReadyToSwitchOn = 1, // ReadyToSwitchOn
            Operational = 2, // Operational
            FaultReactionActive = 3, // FaultReactionActive
            FaultPending = 4, // FaultPending
        }

        /// <summary>
        /// fit enum <see cref="DeviceStateOptions"/> values to available parameter options
        /// </summary>
        public DeviceStateOptions DeviceState_Enum { get { return (DeviceStateOptions)System.Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()); } }

        /// <summary>
        /// module state
        /// </summary>
        /// <remarks>READ-ONLY</remarks>
        public int? DeviceState { get { int value; if (TryGetValue<int>("DeviceState", out value)) { return value; } return null; } }

        /// <summary>
        /// the first calibration temperature
        /// </summary>
        public Quantity CalibrationTemperature1 { get { Quantity value; if (TryGetValue<Quantity>("CalibrationTemperature1", out value)) { return value; } return null; } }

        /// <summary>
        /// the second calibration temperature
        /// </summary>
        public Quantity CalibrationTemperature2 { get { Quantity value; if (TryGetValue<Quantity>("CalibrationTemperature2", out value)) { return value; } return null; } }

        /// <summary>
        /// the temperature sensor offset correction parameter
        /// </summary>
        public Quantity TemperatureSensorOffset { get { Quantity value; if (TryGetValue<Quantity>("TemperatureSensorOffset", out value)) { return value; } return null; } }

        /// <summary>
        /// the temperature sensor gain correction parameter
        /// </summary>
        public double? TemperatureSensorGain { get { double value; if (TryGetValue<double>("TemperatureSensorGain", out value)) { return value; } return null; } }

        /// <summary>
        /// the needle penetration speed
        /// </summary>
        public Quantity PenetrationSpeed { get { Quantity value; if (TryGetValue<Quantity>("PenetrationSpeed", out value)) { return value; } return null; } }

        /// <summary>
        /// the needle depenetration speed
        /// </summary>
        public Quantity DepenetrationSpeed { get { Quantity value; if (TryGetValue<Quantity>("DepenetrationSpeed", out value)) { return value; } return null; } }

        /// <summary>
        /// the default needle penetration depth
        /// </summary>
        public Quantity DefNdlPenetrDepth { get { Quantity value; if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value)) { return value; } return null; } }

        /// <summary>
        /// the maximum needle penetration depth
        /// </summary>
        public Quantity MaxNdlPenetrDepth { get { Quantity value; if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value)) { return value; } return null; } }

        /// <summary>
        /// the gas valve opened state
        /// </summary>
        public bool? GasValveOpened { get { bool value; if (TryGetValue<bool>("GasValveOpened", out value)) { return value; } return null; } }
    }
    #endregion

}
