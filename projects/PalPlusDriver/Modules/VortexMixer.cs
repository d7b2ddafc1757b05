/*
 * Exposes a vortex mixer's settings and device readings as typed, read-only properties over the
 * named values kept by the DynamicModule base, each getter fetching one string key and returning
 * null when it is missing. Integer error and state codes get _Enum companions that parse them into
 * nested enums and throw when the code is absent. Unlike the agitator it has a single vial-type
 * slot, and it implements ITeachTarget rather than a device-specific interface.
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
    /// Model name read back by Metadata; it must stay equal to the literal in TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "VortexMixerDescription")]
    public class VortexMixer : DynamicModule, ITeachTarget
    {
        #region constructor/overrides
        /// <summary>
        /// Internal, so only code in the same assembly can create a mixer.
        /// </summary>
        internal VortexMixer() { }

        public static string TypeName
        {
            get
            {
                return "VortexMixerDescription";
            }
        }

        /// <summary>
        /// Reflection lookup on each call; [0] holds because the attribute is applied to this
        /// class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return ((typeof(VortexMixer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute);
            }
        }
        #endregion constructor/overrides
        public int? MaxIndex
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("MaxIndex", out val);
                return exists ? (int?)val : null;
            }
        }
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
        /// Parses the code through its text form: 128 gives EncoderMagneticLevelOutOfRange, an
        /// undefined code such as 129 still parses to an unnamed value, and a null DeviceError
        /// throws.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
            }
        }
        /// <summary>
        /// Shares 0 to 27 with the agitator's list, but 128 names a different fault here, so a code
        /// must be read with the enum of the module it came from.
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
            /// Shares 6 with BridgeOverCurrentLimit, so a parsed 6 equals both and the name
            /// ToString prints is not fixed.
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
		    EncoderMagneticLevelOutOfRange = 128
        }
        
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
        /// A stored -1 parses to StartUp; a null DeviceState throws.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
            }
        }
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
        /// Read as a Quantity here, while the agitator asks TryGetValue for a double under the same
        /// key name.
        /// </summary>
        public Quantity DynRedFactor
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("DynRedFactor", out val) ? val : null;
            }
        }
        /// <summary>
        /// Null keeps an absent flag distinct from false.
        /// </summary>
        public bool? IsCalibrated
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("IsCalibrated", out val);
                return exists ? (bool?)val : null;
            }
        }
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
        public Quantity HomeSpd
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("HomeSpd", out val) ? val : null;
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
        /// <summary>
        /// Single slot's vial type, returned as stored, or null when no reference is kept under the
        /// key.
        /// </summary>
        public IModuleReference PosVialType
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("PosVialType", out val) ? val : null;
            }
        }
    }
}
