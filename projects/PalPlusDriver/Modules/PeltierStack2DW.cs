namespace Telbezo.Palplus.Integration.Driver.Modules {
    using System;
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    /// <summary>
    /// Same pattern as the other stack views: the name string here must equal TypeName below.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "PeltierStack2DWDescription")]
    public class PeltierStack2DW : DynamicModule, ITemperatureControlStack, IModule, IModuleReference, ICapability, IStack, ITemperatureControl, ITeachTarget {

        /// <summary>
        /// Internal constructor: instances are created by the driver's model code, not by callers
        /// outside the assembly.
        /// </summary>
        internal PeltierStack2DW() {
        }

        public new static string TypeName { get { return "PeltierStack2DWDescription"; } }
        /// <summary>
        /// Indexes [0] without a check, so it relies on the DriverModelObject attribute above
        /// staying on this class; removing it would throw here.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(PeltierStack2DW).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Drawer have sensors
        /// Default: 1
        /// </summary>
        public bool? DrawerSensors {
            // Each getter returns null when the named value is absent rather than a default; key
            // strings must match the module description exactly.
            get { bool temp; return TryGetValue<bool>("DrawerSensors", out temp) ? temp : new Nullable<bool>(); }
        } 

        /// <summary>
        /// Maximum possible temperature value
        /// Default: 100.000000000000000 # 
        /// Min: 30.000000000000000 #
        /// Max: 100.000000000000000 #
        /// </summary>
        public Quantity MaxTemperature {
            // MaxTemperature ranges 30 to 100 and MinTemperature -20 to 30, so the two limits can
            // meet at 30 but the ranges never cross.
            get { Quantity temp; return TryGetValue<Quantity>("MaxTemperature", out temp) ? temp : null; }
        }

        /// <summary>
        /// Minimum possible temperature value
        /// Default: 0.000000000000000 # 
        /// Min: -20.000000000000000 #
        /// Max: 30.000000000000000 #
        /// </summary>
        public Quantity MinTemperature {
            get { Quantity temp; return TryGetValue<Quantity>("MinTemperature", out temp) ? temp : null; }
        }

        /// <summary>
        /// Standby temperature
        /// Default: 25.000000000000000 # 
        /// Min: 0.000000000000000 #
        /// Max: 30.000000000000000 #
        /// </summary>
        public Quantity StandbyTemperature {
            get { Quantity temp; return TryGetValue<Quantity>("StandbyTemperature", out temp) ? temp : null; }
        }

        /// <summary>
        /// Set point of the closed loop temperature control
        /// Default: 25.000000000000000 # 
        /// Min: 0.000000000000000 #
        /// Max: 30.000000000000000 #
        /// </summary>
        public Quantity TemperatureSetpoint {
            // Setpoint and standby temperature both range 0 to 30, inside the widest span of
            // MinTemperature and MaxTemperature.
            get { Quantity temp; return TryGetValue<Quantity>("TemperatureSetpoint", out temp) ? temp : null; }
        }

        /// <summary>
        /// Standby Temperature control ON/Off
        /// Default: 0
        /// </summary>
        public bool? StandbyTempControl {
            get { bool temp; return TryGetValue<bool>("StandbyTempControl", out temp) ? temp : new Nullable<bool>(); }
        } 

        /// <summary>
        /// Actual Temperature
        /// Default: 0.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 100.000000000000000 #
        /// </summary>
        public Quantity ActualTemperature {
            get { Quantity temp; return TryGetValue<Quantity>("ActualTemperature", out temp) ? temp : null; }
        }

        /// <summary>
        /// Write Map ID
        /// Default: 1
        /// </summary>
        public int? DeviceWriteMapId {
            get { int temp; return TryGetValue<int>("DeviceWriteMapId", out temp) ? temp : new Nullable<int>(); }
        } 

        /// <summary>
        /// Device Error of the Module
        /// Default: 0
        /// </summary>
        public enum DeviceErrorOptions {
            None = 0x0,
            PllNotLocked = 0x1,
            ComputingTime = 0x2,
            I2tLimitMotorOrDrive = 0x3,
            CurrentLimitMotorOrDrive = 0x4,
            BridgeVoltageOutOfRange = 0x5,
            BridgeOverCurrentLimit = 0x6,
            /// <summary>
            /// Shares the value 6 with BridgeOverCurrentLimit, so a device error of 6 maps to one
            /// of the two names and either comparison matches.
            /// </summary>
            OverCurrentOrMidVoltageError = 0x6,
            TemperatureLimit = 0x7,
            VoltageOutOfRange = 0x8,
            ExternalError = 0x9,
            NoValidTamaCodeAvailable = 0xA,
            InvalidPersistentParameters = 0xB,
            TamaOutOfMemory = 0xC,
            TamaDivisionByZero = 0xD,
            TamaNullReference = 0xE,
            TamaIndexOutOfRange = 0xF,
            TamaCorruptedState = 0x10,
            MonitorIsNotRunning = 0x11,
            InvalidEepromData = 0x12,
            EepromWriteOperationFailed = 0x13,
            SafeTorqueOffActiveWarning = 0x14,
            SafeTorqueOffInconsistent = 0x15,
            SafeTorqueOffStartupTestFailure = 0x16,
            SafeTorqueOffPulseTestFailure = 0x17,
            SafeTorqueOffTemperatureLimit = 0x18,
            PhaseShort = 0x19,
            MidVoltageOutOfRange = 0x1A,
            PowerLinesNotOk = 0x1B,
            HalfbridgeADefect = 0x80,
            HalfbridgeBDefect = 0x81,
            PeltierDefect = 0x82,
            FanDefect = 0x83,
            /// <summary>
            /// Single temperature sensor here; the two-sensor stack splits this code into two
            /// entries.
            /// </summary>
            TempSensDefect = 0x84,
        }

        /// <summary>
        /// Device Error of the Module
        /// Default: 0
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum {
            // Parses the decimal text of DeviceError, so an unlisted code yields an unnamed enum
            // value, while a null DeviceError reads as its default of 0.
            get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.GetValueOrDefault().ToString()); }
        }

        /// <summary>
        /// Device Error of the Module
        /// Default: 0
        /// </summary>
        public int? DeviceError {
            get { int temp; return TryGetValue<int>("DeviceError", out temp) ? temp : new Nullable<int>(); }
        }

        /// <summary>
        /// Drive state
        /// </summary>
        public enum DeviceStateOptions {
            /// <summary>
            /// The value -1 is the only negative state, so these codes must stay signed.
            /// </summary>
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }

        /// <summary>
        /// Drive state
        /// </summary>
        public DeviceStateOptions DeviceState_Enum {
            // Parsed like DeviceError_Enum, except that a null DeviceState throws; an unlisted
            // code parses to an unnamed value.
            get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()); }
        }

        /// <summary>
        /// Drive state
        /// </summary>
        public int? DeviceState {
            get { int temp; return TryGetValue<int>("DeviceState", out temp) ? temp : new Nullable<int>(); }
        }

        /// <summary>
        /// Drawer open speed %
        /// Default: 67.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 100.000000000000000 #
        /// </summary>
        public Quantity DrawerOpenSpeed {
            get { Quantity temp; return TryGetValue<Quantity>("DrawerOpenSpeed", out temp) ? temp : null; }
        }

        /// <summary>
        /// Drawer open current A
        /// Default: 10.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 6.000000000000000 #
        /// </summary>
        public Quantity DrawerOpenCurrent {
            // The stated default of 10 lies above the stated maximum of 6, so the default cannot
            // be taken to satisfy the range.
            get { Quantity temp; return TryGetValue<Quantity>("DrawerOpenCurrent", out temp) ? temp : null; }
        }

        /// <summary>
        /// Drawer close speed %
        /// Default: 37.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 100.000000000000000 #
        /// </summary>
        public Quantity DrawerCloseSpeed {
            get { Quantity temp; return TryGetValue<Quantity>("DrawerCloseSpeed", out temp) ? temp : null; }
        }

        /// <summary>
        /// Drawer close current A
        /// Default: 6.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 6.000000000000000 #
        /// </summary>
        public Quantity DrawerCloseCurrent {
            get { Quantity temp; return TryGetValue<Quantity>("DrawerCloseCurrent", out temp) ? temp : null; }
        }

        /// <summary>
        /// Distance between Drawer one and two along x-axis in mm
        /// Default: 0.300000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 1.000000000000000 #
        /// </summary>
        public Quantity StripDistanceX {
            get { Quantity temp; return TryGetValue<Quantity>("StripDistanceX", out temp) ? temp : null; }
        }

        /// <summary>
        /// Peltier Temperature
        /// </summary>
        public Quantity PeltierTemperature {
            get { Quantity temp; return TryGetValue<Quantity>("PeltierTemperature", out temp) ? temp : null; }
        }

        /// <summary>
        /// Actual Temperature Current
        /// Default: 0.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 10.000000000000000 #
        /// </summary>
        public Quantity ActualCurrent {
            // Its range of 0 to 10 is wider than the drawer currents' 0 to 6.
            get { Quantity temp; return TryGetValue<Quantity>("ActualCurrent", out temp) ? temp : null; }
        }

        /// <summary>
        /// FanSpeed
        /// </summary>
        public Quantity FanSpeed {
            get { Quantity temp; return TryGetValue<Quantity>("FanSpeed", out temp) ? temp : null; }
        }

        /// <summary>
        /// Sensor Offset for Calibration
        /// </summary>
        public Quantity TemperatureSensorOffset {
            // Offset is a Quantity carrying a unit, while the gain below is a plain double with no
            // unit.
            get { Quantity temp; return TryGetValue<Quantity>("TemperatureSensorOffset", out temp) ? temp : null; }
        }

        /// <summary>
        /// Sensor Gain for Calibration
        /// </summary>
        public double? TemperatureSensorGain {
            // Read as a raw double, so a missing value gives null rather than a neutral gain such
            // as 1.
            get { double temp; return TryGetValue<double>("TemperatureSensorGain", out temp) ? temp : new Nullable<double>(); }
        } 
    }
}
