/*
 * Reads a centrifuge board's status values from the inherited DynamicModule store and turns two
 * raw integer codes into nested enums. DeviceError and DeviceState return the stored int, or null
 * when the key is missing. DeviceError_Enum and DeviceState_Enum read those same properties, turn
 * the number into text and parse it back as an enum value. Everything is read-only, and because
 * the enums are nested they are separate types from the similarly named ones in the drive class.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "Centrifuge6x10mLBoardDescription")]
    internal class Centrifuge6x10mLBoard : DynamicModule
    {
        #region Initialization
        internal Centrifuge6x10mLBoard() { }

        public static string TypeName
        {
            get { return "Centrifuge6x10mLBoardDescription"; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            get 
            { 
                return typeof(Centrifuge6x10mLBoard).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; 
            } 
        }
        #endregion
        #region Enums
        /// <summary>
        /// Codes 0 to 27 are the same as in the drive's list; codes from 128 up have board-specific
        /// meanings, for example 133 is AllowedRotorImbalanceExceeded here.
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
            /// Two names share the value 6, so a parsed 6 compares equal to both
            /// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError, and which name ToString
            /// prints is not fixed.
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
            EmergencyShutdown = 128,
            CoverLockDefect = 129,
            CloseCoverTimeout = 130,
            OpenCoverTimeout = 131,
            CoverSensorDefect = 132,
            AllowedRotorImbalanceExceeded = 133,
            RotorBridgeVoltageOutOfRange = 134,
            FanNotRotating = 135,
            IRTempSensorNotInstalledOrDefect = 136,
        }
        public enum DeviceStateOptions
        {
            /// <summary>
            /// StartUp is the only negative state; Enum.Parse accepts the text "-1" and returns
            /// this member.
            /// </summary>
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }
        #endregion
        #region Properties
        public int? DeviceWriteMapId
        {
            get
            {
                int v;
                return TryGetValue("DeviceWriteMapId", out v) ? new int?(v) : null;
            }
        }
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // Converts through text: a stored 133 becomes "133" and parses to
                // AllowedRotorImbalanceExceeded. A number with no named member, such as 50, still
                // parses and yields an unnamed enum value. When DeviceError is null its text is
                // empty, and Enum.Parse throws ArgumentException instead of returning.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
            }
        }
        public int? DeviceError
        {
            get
            {
                int v;
                return TryGetValue("DeviceError", out v) ? new int?(v) : null;
            }
        }
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                // Uses the same text round trip as DeviceError_Enum: a stored 2 becomes
                // Operational, and a missing DeviceState makes Enum.Parse throw.
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
            }
        }
        public int? DeviceState
        {
            get
            {
                int v;
                return TryGetValue("DeviceState", out v) ? new int?(v) : null;
            }
        }
        #endregion
    }
}
