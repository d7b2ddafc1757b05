/*
 * Presents a centrifuge drive's status, motion limits and unit conversion factors as typed,
 * read-only properties over the inherited DynamicModule store. Each getter reads one named key
 * with TryGetValue and returns null on a miss, wrapping int, bool and double results as nullables.
 * The two *_Enum properties build on DeviceError and DeviceState, turning the stored number into
 * text and parsing it into a nested enum. Those nested enums are distinct types from the board's,
 * although most of their members match.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "Centrifuge6x10mLDriveDescription")]
    internal class Centrifuge6x10mLDrive : DynamicModule
    {
        #region Initialization
        internal Centrifuge6x10mLDrive() { }

        public static string TypeName
        {
            get { return "Centrifuge6x10mLDriveDescription"; }
        }

        private static DriverModelObjectAttribute Metadata 
        { 
            get 
            { 
                return typeof(Centrifuge6x10mLDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; 
            } 
        }
        #endregion
        #region Enums
        /// <summary>
        /// Values 0 to 27 match the board's error list. Only 128 differs: here it means
        /// EncoderMagneticLevelOutOfRange rather than the board's EmergencyShutdown, so a raw 128
        /// must be read with the enum of the module that reported it.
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
            /// Shares the value 6 with BridgeOverCurrentLimit, so a parsed 6 equals both names.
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
            EncoderMagneticLevelOutOfRange = 128,
        }
        public enum DeviceStateOptions
        {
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
                // Parses DeviceError's text, so 128 gives "128" and then
                // EncoderMagneticLevelOutOfRange. Undefined numbers still parse to unnamed values,
                // but a null DeviceError yields empty text and Enum.Parse throws
                // ArgumentException.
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
                // A stored -1 parses to StartUp and 4 to FaultPending; a missing state makes this
                // throw rather than return null.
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
        public Quantity DynRedFactor
        {
            get
            {
                Quantity v;
                return TryGetValue("DynRedFactor", out v) ? (v) : null;
            }
        }
        public bool? IsCalibrated
        {
            get
            {
                bool v;
                // IsCalibrated and IsHomed are separate keys, so either can be present while the
                // other returns null.
                return TryGetValue("IsCalibrated", out v) ? new bool?(v) : null;
            }
        }
        public bool? IsHomed
        {
            get
            {
                bool v;
                return TryGetValue("IsHomed", out v) ? new bool?(v) : null;
            }
        }
        public Quantity ActualPosition
        {
            get
            {
                Quantity v;
                // Position and the motion limits are returned as the stored Quantity objects, or
                // null when their key is absent.
                return TryGetValue("ActualPosition", out v) ? (v) : null;
            }
        }
        public Quantity VelocityMax
        {
            get
            {
                Quantity v;
                return TryGetValue("VelocityMax", out v) ? (v) : null;
            }
        }
        public Quantity AccelerationMax
        {
            get
            {
                Quantity v;
                return TryGetValue("AccelerationMax", out v) ? (v) : null;
            }
        }
        public Quantity DecelerationMax
        {
            get
            {
                Quantity v;
                return TryGetValue("DecelerationMax", out v) ? (v) : null;
            }
        }
        public Quantity JerkMax
        {
            get
            {
                Quantity v;
                return TryGetValue("JerkMax", out v) ? (v) : null;
            }
        }
        public double? LengthConversionFactor
        {
            get
            {
                double v;
                // The four conversion factors are plain doubles from separate keys; this class
                // never applies them to the Quantity properties, so any scaling is left to the
                // caller.
                return TryGetValue("LengthConversionFactor", out v) ? new double?(v) : null;
            }
        }
        public double? AccelerationConversionFactor
        {
            get
            {
                double v;
                return TryGetValue("AccelerationConversionFactor", out v) ? new double?(v) : null;
            }
        }
        public double? JerkConversionFactor
        {
            get
            {
                double v;
                return TryGetValue("JerkConversionFactor", out v) ? new double?(v) : null;
            }
        }
        public double? VelocityConversionFactor
        {
            get
            {
                double v;
                return TryGetValue("VelocityConversionFactor", out v) ? new double?(v) : null;
            }
        }
        public Quantity ActualSpeed
        {
            get
            {
                Quantity v;
                // ActualSpeed uses the same key text as the centrifuge class's ActualSpeed, but it
                // is read through this drive object's own TryGetValue.
                return TryGetValue("ActualSpeed", out v) ? (v) : null;
            }
        }
        public Quantity HomeSpd
        {
            get
            {
                Quantity v;
                return TryGetValue("HomeSpd", out v) ? (v) : null;
            }
        }
        public double? GearTransmissionRatio
        {
            get
            {
                double v;
                // GearTransmissionRatio is a bare double, not a Quantity, and is null when absent,
                // like the conversion factors.
                return TryGetValue("GearTransmissionRatio", out v) ? new double?(v) : null;
            }
        }
        public Quantity ReferencePosition
        {
            get
            {
                Quantity v;
                // ReferencePosition is read independently of ActualPosition; no offset between
                // them is computed here.
                return TryGetValue("ReferencePosition", out v) ? (v) : null;
            }
        }
        #endregion
    }
}
