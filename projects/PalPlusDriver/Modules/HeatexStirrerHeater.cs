/*
 * Exposes the stored temperature settings and device status of a HeatexStirrerHeaterDescription
 * module as typed, read-only values, and is typed against ITemperatureControl. Each value property
 * calls TryGetValue on the DynamicModule base with a key equal to its own name and returns null if
 * the lookup fails. The DeviceError and DeviceState codes are also turned into nested enums by
 * formatting the integer and parsing it with Enum.Parse. This class's enums carry the same codes
 * as the drive module's for 0 to 4 and 0 to 27, but give their own names from 128 upward.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registered as a Module under the literal that TypeName also returns.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "HeatexStirrerHeaterDescription")]
    internal class HeatexStirrerHeater : DynamicModule, ITemperatureControl
    {
        public static string TypeName
        {
            get { return "HeatexStirrerHeaterDescription"; }
        }

        /// <summary>
        /// Only code in this assembly can create a heater instance.
        /// </summary>
        internal HeatexStirrerHeater() : base() { }

        /// <summary>
        /// Contains information about the class
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false; index 0 is the DriverModelObject attribute declared on this
                // class.
                return typeof(HeatexStirrerHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// MaxTemperature and MinTemperature are only exposed; TemperatureSetpoint is not clamped
        /// to them in this class.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MaxTemperature", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MinTemperature", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("StandbyTemperature", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSetpoint
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("TemperatureSetpoint", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Null when missing, so absence is not treated as false.
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("StandbyTempControl", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualTemperature", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Null rather than 0 when the id entry is absent.
        /// </summary>
        public int? DeviceWriteMapId
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("DeviceWriteMapId", out result))
                    return result;
                else
                    return null;
            }
        }

        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // A missing code becomes 0 and gives None; a stored 130 becomes "130" and gives
                // HeaterCartridgeDefect, while 100 yields an unnamed value because numeric text is
                // not checked against defined names.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.GetValueOrDefault().ToString());
            }
        }

        public int? DeviceError
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("DeviceError", out result))
                    return result;
                else
                    return null;
            }
        }

        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                // A stored 4 parses to FaultPending and -1 to StartUp.
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
            }
        }

        public int? DeviceState
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("DeviceState", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Two calibration points are read under separate keys; no relation between them is checked
        /// here.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CalibrationTemperature1
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CalibrationTemperature1", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CalibrationTemperature2
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CalibrationTemperature2", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// The offset is a Quantity while the gain is a plain double; neither is applied to
        /// ActualTemperature inside this class.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSensorOffset
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("TemperatureSensorOffset", out result))
                    return result;
                else
                    return null;
            }
        }

        public double? TemperatureSensorGain
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("TemperatureSensorGain", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// A nested type separate from DeCapperBracketDrive.DeviceErrorOptions, so the same raw
        /// code can carry a different name: 128 is HalfbridgeDefect here but
        /// EncoderMagneticLevelOutOfRange on the drive.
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
            /// Same value as BridgeOverCurrentLimit, so the two names compare equal.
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
            /// <summary>
            /// Codes 128 to 132 are specific to this enum; codes 28 to 127 have no names and parse
            /// to unnamed values.
            /// </summary>
            HalfbridgeDefect = 128,
            TempSensDefect = 129,
            HeaterCartridgeDefect = 130,
            DriveBeltError = 131,
            StepperIcTempLimit = 132
        }

        /// <summary>
        /// Same values as the drive's DeviceStateOptions, but a distinct type, so moving a value
        /// between the two needs a cast.
        /// </summary>
        public enum DeviceStateOptions
        {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4
        }
    }
}
