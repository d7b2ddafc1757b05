/*
 * Wraps a stack module as typed, read-only properties over its DynamicModule values, covering
 * drawer sensing, drawer motion quantities and reported device status codes. Each getter queries
 * one key with TryGetValue and returns null when the lookup fails. DeviceError and DeviceState
 * hold raw integers. Their _Enum companions turn those integers into DeviceErrorOptions and
 * DeviceStateOptions by parsing the number's text, so the companions work only when the raw value
 * is present.
 */
using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "Stack6DWDescription")]
    public class Stack6DW : DynamicModule, IStack
    {
        /// <summary>
        /// Internal, so only the driver assembly can construct this module.
        /// </summary>
        internal Stack6DW() { }

        /// <summary>
        /// Literal must match the DriverModelObject attribute name on the class.
        /// </summary>
        public static string TypeName
        {
            get { return "Stack6DWDescription"; }
        }

        /// <summary>
        /// Reflection read of the class attribute; [0] throws if the attribute is missing.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException
                return
                    typeof (Stack6DW).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        public bool? DrawerSensors
        {
            get
            {
                bool res;
                if (TryGetValue("DrawerSensors", out res))
                    return res;

                return null;
            }
        }

        public int? DeviceWriteMapId
        {
            get
            {
                int res;
                if (TryGetValue("DeviceWriteMapId", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Named codes run from 0 to 27 and from 128 to 132; numbers in between parse to unnamed
        /// values rather than failing.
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
            /// Shares value 6 with BridgeOverCurrentLimit, so the two names compare equal, parsing
            /// "6" cannot tell them apart, and a switch cannot list both as separate case labels.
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

            HalfbridgeADefect = 128,

            HalfbridgeBDefect = 129,

            PeltierDefect = 130,

            FanDefect = 131,

            TempSensDefect = 132,
        }

        /// <summary>
        /// For example, DeviceError 6 gives "6", which parses to the one value named both
        /// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError, and 130 gives PeltierDefect.
        /// Read only when DeviceError has a value, or Enum.Parse throws ArgumentException.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get { return (DeviceErrorOptions) Enum.Parse(typeof (DeviceErrorOptions), DeviceError.ToString()); }
        }

        public int? DeviceError
        {
            get
            {
                int res;
                if (TryGetValue("DeviceError", out res))
                    return res;

                return null;
            }
        }

        public enum DeviceStateOptions
        {
            /// <summary>
            /// The only negative member; a raw -1 formats as "-1", and Enum.Parse maps that to
            /// StartUp.
            /// </summary>
            StartUp = -1,

            NotReadyToSwitchOn = 0,

            ReadyToSwitchOn = 1,

            Operational = 2,

            FaultReactionActive = 3,

            FaultPending = 4,
        }

        /// <summary>
        /// Same conversion as DeviceError_Enum: 2 gives Operational, and a number with no member
        /// gives an unnamed value rather than an exception.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get { return (DeviceStateOptions) Enum.Parse(typeof (DeviceStateOptions), DeviceState.ToString()); }
        }

        public int? DeviceState
        {
            get
            {
                int res;
                if (TryGetValue("DeviceState", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Quantity is a reference type here, since the getter can return null for it, so a missing
        /// key shows up as null without a nullable wrapper.
        /// </summary>
        public Quantity DrawerOpenSpeed
        {
            get
            {
                Quantity res;
                if (TryGetValue("DrawerOpenSpeed", out res))
                    return res;

                return null;
            }
        }

        public Quantity DrawerOpenCurrent
        {
            get
            {
                Quantity res;
                if (TryGetValue("DrawerOpenCurrent", out res))
                    return res;

                return null;
            }
        }

        public Quantity DrawerCloseSpeed
        {
            get
            {
                Quantity res;
                if (TryGetValue("DrawerCloseSpeed", out res))
                    return res;

                return null;
            }
        }

        public Quantity DrawerCloseCurrent
        {
            get
            {
                Quantity res;
                if (TryGetValue("DrawerCloseCurrent", out res))
                    return res;

                return null;
            }
        }

        public Quantity StripDistanceX
        {
            get
            {
                Quantity res;
                if (TryGetValue("StripDistanceX", out res))
                    return res;

                return null;
            }
        }
    }
}
