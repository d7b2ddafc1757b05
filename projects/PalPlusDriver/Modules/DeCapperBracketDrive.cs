/*
 * Exposes the stored parameters and status codes of a DeCapperBracketDriveDescription module as
 * typed, read-only properties. Every value property follows one pattern: it asks the DynamicModule
 * base for an entry through TryGetValue, keyed by a string equal to the property's own name, and
 * returns null when the lookup fails. The class holds no fields of its own, so each read goes back
 * to the base store at call time. The raw DeviceError and DeviceState integers are also offered as
 * nested enums, turned into their decimal text and parsed back through Enum.Parse.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers the class as a Module under the same literal that TypeName returns; Metadata reads
    /// this attribute back by reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "DeCapperBracketDriveDescription")]
    internal class DeCapperBracketDrive : DynamicModule
    {
        /// <summary>
        /// Gives the registered description name as a plain string, so callers need no reflection
        /// to get it.
        /// </summary>
        public static string TypeName
        {
            get { return "DeCapperBracketDriveDescription"; }
        }

        /// <summary>
        /// Only code in this assembly can create instances; the constructor adds nothing beyond the
        /// parameterless base constructor.
        /// </summary>
        internal DeCapperBracketDrive() : base() { }

        /// <summary>
        /// Contains information about the class
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so only attributes declared directly on DeCapperBracketDrive
                // are returned; index 0 exists because of the attribute on the class, and since
                // results are filtered to DriverModelObjectAttribute the as-cast yields that
                // instance.
                return typeof(DeCapperBracketDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// A failed lookup gives null rather than the 0 left in result, so a caller can tell a
        /// missing id from an id of 0.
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

        /// <summary>
        /// A missing DeviceError becomes 0 through GetValueOrDefault, giving None; a stored 7
        /// becomes "7" and parses to TemperatureLimit. Enum.Parse accepts numeric text without
        /// checking names, so a stored 40 yields (DeviceErrorOptions)40, which matches no named
        /// member.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.GetValueOrDefault().ToString());
            }
        }

        /// <summary>
        /// Raw error code as stored; DeviceError_Enum builds on this value.
        /// </summary>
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

        /// <summary>
        /// Formats the nullable state and parses it, so a stored 2 gives Operational and a stored
        /// -1 gives StartUp through its explicit negative value.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
            }
        }

        /// <summary>
        /// Raw state code as stored; DeviceState_Enum parses this value.
        /// </summary>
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
        /// Quantity is returned as it comes from the store, with no unit conversion here; null
        /// signals a failed lookup.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DynRedFactor
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DynRedFactor", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Three outcomes: true, false, or null when the entry is missing, so absence is not read
        /// as false.
        /// </summary>
        public bool? IsCalibrated
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("IsCalibrated", out result))
                    return result;
                else
                    return null;
            }
        }

        public bool? IsHomed
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("IsHomed", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Each read queries the base again, so two reads of ActualPosition can differ if the
        /// stored entry changes between them.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualPosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualPosition", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PositionErrorLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PositionErrorLimit", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReferencePosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ReferencePosition", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity EncoderIndexPosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("EncoderIndexPosition", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CollRetrDist
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CollRetrDist", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CollRetrVel
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CollRetrVel", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AxisLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AxisLength", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Only the flag is exposed; nothing in this class compares positions against
        /// UpperAxisLimit or LowerAxisLimit.
        /// </summary>
        public bool? CheckAxisLimit
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("CheckAxisLimit", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Motion limits are exposed as read, and this class does not enforce them.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity VelocityMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("VelocityMax", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AccelerationMax", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DecelerationMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DecelerationMax", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity JerkMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("JerkMax", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeDetCurr
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HomeDetCurr", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeSpd
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HomeSpd", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Plain double rather than Quantity; null on a failed lookup, so arithmetic by a caller
        /// must handle null instead of getting 0.
        /// </summary>
        public double? GearTransmissionRatio
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("GearTransmissionRatio", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// The conversion factors are read under separate keys and none of them is applied to the
        /// Quantity properties inside this class.
        /// </summary>
        public double? LengthConversionFactor
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("LengthConversionFactor", out result))
                    return result;
                else
                    return null;
            }
        }

        public double? VelocityConversionFactor
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("VelocityConversionFactor", out result))
                    return result;
                else
                    return null;
            }
        }

        public double? AccelerationConversionFactor
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("AccelerationConversionFactor", out result))
                    return result;
                else
                    return null;
            }
        }

        public double? JerkConversionFactor
        {
            get
            {
                double result;
                if (base.TryGetValue<double>("JerkConversionFactor", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity IdxToEdgeTol
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("IdxToEdgeTol", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Upper and lower limits are independent lookups; no ordering between them is checked
        /// here.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity UpperAxisLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("UpperAxisLimit", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity LowerAxisLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("LowerAxisLimit", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Member values match the raw DeviceError codes; None at 0 is also what a missing code
        /// turns into in DeviceError_Enum.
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
            /// Shares value 6 with BridgeOverCurrentLimit, so parsing "6" gives a value that
            /// compares equal to both names.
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
            /// The numbers jump from 27 to 128; a code from 28 to 127 parses to an unnamed value
            /// instead of failing.
            /// </summary>
            EncoderMagneticLevelOutOfRange = 128
        }

        /// <summary>
        /// StartUp has the explicit value -1 so that a stored -1 parses to a named state; the
        /// remaining states run from 0 to 4.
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
