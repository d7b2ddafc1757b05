/*
 * Stack12MT gives typed, read-only access to the named settings and status values of one module,
 * all held by the DynamicModule base and fetched through its TryGetValue by a fixed key. Each
 * getter returns null when the key is absent or can't be read as the requested type, so callers
 * must handle missing values. Integer status codes are turned into the nested DeviceErrorOptions
 * and DeviceStateOptions enums by parsing their text, so the enum getters depend on the matching
 * int getters. No state is kept in this class beyond what the base holds.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using System;
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    /// <summary>
    /// The type-name string here must match TypeName below; Metadata reads this attribute back by
    /// reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "Stack12MTDescription")]
    public class Stack12MT : DynamicModule, IStack, IModule, IModuleReference, ICapability, ITeachTarget {

        internal Stack12MT() {
        }

        /// <summary>
        /// Hides the base TypeName with a static value, so it is resolved by the declared type
        /// rather than the runtime one.
        /// </summary>
        public new static string TypeName { get { return "Stack12MTDescription"; } }
        /// <summary>
        /// Indexes the attribute array at 0, so removing the attribute above makes this getter
        /// throw instead of returning null.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Stack12MT).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Drawer have sensors
        /// Default: 1
        /// </summary>
        public bool? DrawerSensors {
            // When TryGetValue fails, the result is null rather than false, which keeps "not
            // reported" apart from "no sensors".
            get { bool temp; return TryGetValue<bool>("DrawerSensors", out temp) ? temp : new Nullable<bool>(); }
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
            /// <summary>
            /// Code 6 carries two names. Parsing 6 yields one numeric value that equals both
            /// members, so comparisons with either name succeed.
            /// </summary>
            BridgeOverCurrentLimit = 0x6,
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
            /// <summary>
            /// Codes from 0x1C to 0x7F have no member, so a reported value in that gap still
            /// parses, but to an unnamed enum value.
            /// </summary>
            HalfbridgeADefect = 0x80,
            HalfbridgeBDefect = 0x81,
            PeltierDefect = 0x82,
            FanDefect = 0x83,
            TempSensDefect = 0x84,
        }

        /// <summary>
        /// Device Error of the Module
        /// Default: 0
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum {
            // Builds the enum from the decimal text of DeviceError. For example, 19 parses to
            // EepromWriteOperationFailed (0x13). An absent DeviceError gives no number to parse,
            // so Enum.Parse throws.
            get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()); }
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
            /// Enum.Parse accepts negative text, so a reported -1 maps to StartUp.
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
            // Works like DeviceError_Enum: an absent DeviceState makes Enum.Parse throw, and an
            // unlisted code such as 7 returns an unnamed value.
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
            // The Default, Min and Max in the summary are not checked here; the getter returns
            // whatever Quantity the base holds.
            get { Quantity temp; return TryGetValue<Quantity>("DrawerOpenSpeed", out temp) ? temp : null; }
        }

        /// <summary>
        /// Drawer open current A
        /// Default: 10.000000000000000 #
        /// Min: 0.000000000000000 #
        /// Max: 6.000000000000000 #
        /// </summary>
        public Quantity DrawerOpenCurrent {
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
            // Like the other Quantity getters, this returns null instead of the documented default
            // when the value is absent.
            get { Quantity temp; return TryGetValue<Quantity>("StripDistanceX", out temp) ? temp : null; }
        } 
    }
}
