/*
 * Gives typed, read-only access to values of three driver modules: a jaw-chuck drive, a decapper
 * and an eight-place centrifuge. Each class carries a DriverModelObjectAttribute with its
 * description name and a static TypeName that returns the same string. Every instance property
 * calls TryGetValue with a fixed key and an expected type, and returns null whenever that call
 * reports false. Integer codes with named meanings also get an enum and an _Enum property, which
 * turns the raw number into text and parses it back with Enum.Parse.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {


    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(
        Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module,
        "DeCapperJawChuckDriveDescription")]
    internal partial class DeCapperJawChuckDrive : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule {
        #region Constructors

        /// <summary>
        /// Internal, so only code in this assembly can create the drive wrapper. It passes nothing
        /// to DynamicModule, so every getter below depends only on what TryGetValue later finds for
        /// its key.
        /// </summary>
        internal DeCapperJawChuckDrive() : base() {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Repeats the description name from the class attribute. Nothing in this class links the
        /// two strings, so a change to one must be made to the other by hand.
        /// </summary>
        public static string TypeName {
            get {
                return "DeCapperJawChuckDriveDescription";
            }
        }

        /// <summary>
        /// Reads the DriverModelObjectAttribute back by reflection and looks only at attributes
        /// declared on this exact type, because inherit is false. Index [0] works because one such
        /// attribute is applied above the class. Without it the array would be empty and the getter
        /// would throw IndexOutOfRangeException. The 'as' cast yields null rather than throwing if
        /// the element had another type.
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
            get {
                return typeof(DeCapperJawChuckDrive).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Names for the raw DeviceError code. The values run from 0 to 27 and then jump to 128, so
        /// a code such as 50 has no name. Enum.Parse still accepts "50" and returns an unnamed
        /// DeviceErrorOptions value instead of failing.
        /// </summary>
        public enum DeviceErrorOptions {

            /// <summary>
            /// Zero is also the default value of the enum type, so a DeviceErrorOptions variable
            /// that was never assigned reads as None.
            /// </summary>
            None = 0,

            PllNotLocked = 1,

            ComputingTime = 2,

            I2tLimitMotorOrDrive = 3,

            CurrentLimitMotorOrDrive = 4,

            BridgeVoltageOutOfRange = 5,

            /// <summary>
            /// This member and OverCurrentOrMidVoltageError share the value 6, so they are aliases.
            /// A parsed 6 compares equal to either name, and .NET does not define which of the two
            /// names ToString prints for 6.
            /// </summary>
            BridgeOverCurrentLimit = 6,

            /// <summary>
            /// Because of the shared value 6, a switch over this enum cannot use both names as
            /// separate case labels; the compiler rejects them as duplicate cases.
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
            /// Set to 128 rather than following the 0–27 run, so a check such as value &gt; 27 does
            /// not identify an unnamed code.
            /// </summary>
            EncoderMagneticLevelOutOfRange = 128
        }

        /// <summary>
        /// The raw error code as an int. It is null when TryGetValue reports no value, which is
        /// distinct from 0, the code named None.
        /// </summary>
        public System.Nullable<int> DeviceError {
            get {
                int o;
                // The out value is used only when TryGetValue returns true. On false the getter
                // returns null rather than o's default of 0, so callers can tell a missing value
                // from error code 0.
                if (this.TryGetValue<int>("DeviceError", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Each call re-reads DeviceError, formats it as text and parses that text into the enum.
        /// For example, raw 7 becomes "7" and then TemperatureLimit. When DeviceError is null,
        /// Nullable&lt;int&gt;.ToString produces no digits and Enum.Parse throws ArgumentException,
        /// so check DeviceError for null first when the value may be absent.
        /// </summary>
        public DeCapperJawChuckDrive.DeviceErrorOptions DeviceError_Enum {
            get {
                return (DeCapperJawChuckDrive.DeviceErrorOptions)(System.Enum.Parse(typeof(DeCapperJawChuckDrive.DeviceErrorOptions), this.DeviceError.ToString()));
            }
        }

        /// <summary>
        /// Drive states. StartUp is -1, below NotReadyToSwitchOn at 0, so the enum's default value
        /// is NotReadyToSwitchOn and not StartUp.
        /// </summary>
        public enum DeviceStateOptions {

            StartUp = -1,

            NotReadyToSwitchOn = 0,

            ReadyToSwitchOn = 1,

            Operational = 2,

            FaultReactionActive = 3,

            FaultPending = 4
        }

        /// <summary>
        /// Null means TryGetValue reported no value. A negative number is a real state here,
        /// because -1 is StartUp.
        /// </summary>
        public System.Nullable<int> DeviceState {
            get {
                int o;
                if (this.TryGetValue<int>("DeviceState", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Enum.Parse accepts a leading minus sign, so raw -1 becomes "-1" and parses to StartUp,
        /// and raw 3 parses to FaultReactionActive. As with DeviceError_Enum, a null DeviceState
        /// makes the parse throw ArgumentException.
        /// </summary>
        public DeCapperJawChuckDrive.DeviceStateOptions DeviceState_Enum {
            get {
                return (DeCapperJawChuckDrive.DeviceStateOptions)(System.Enum.Parse(typeof(DeCapperJawChuckDrive.DeviceStateOptions), this.DeviceState.ToString()));
            }
        }
        /// <summary>
        /// A plain integer with no enum of its own; null when TryGetValue reports no value.
        /// </summary>
        public System.Nullable<int> DeviceWriteMapId {
            get {
                int o;
                if (this.TryGetValue<int>("DeviceWriteMapId", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Quantity must be a reference type, since the getter returns null for it without a
        /// Nullable wrapper. Callers must test every Quantity property for null before using it.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DynRedFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DynRedFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Has three states: true, false, or null when TryGetValue reports no value. Treating null
        /// as false would merge 'not calibrated' with 'unknown'.
        /// </summary>
        public System.Nullable<bool> IsCalibrated {
            get {
                bool o;
                if (this.TryGetValue<bool>("IsCalibrated", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Read independently of IsCalibrated, so this class allows either flag to be true while
        /// the other is false or null.
        /// </summary>
        public System.Nullable<bool> IsHomed {
            get {
                bool o;
                if (this.TryGetValue<bool>("IsHomed", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Each read calls TryGetValue again. Two reads in a row can therefore differ if the stored
        /// value changes between them, so copy the result to a local when one consistent value is
        /// needed.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualPosition {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualPosition", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Read under its own key. This class never compares it with ActualPosition or
        /// ReferencePosition, and it applies no limit.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PositionErrorLimit {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PositionErrorLimit", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned exactly as stored. This class derives nothing from it, such as an offset to
        /// ActualPosition.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReferencePosition {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ReferencePosition", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Another independent Quantity key; null when TryGetValue reports no value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity EncoderIndexPosition {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("EncoderIndexPosition", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Distance and velocity for the same motion use separate keys, and either can be null on
        /// its own, so code that uses them as a pair must check both.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CollRetrDist {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CollRetrDist", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Paired with CollRetrDist above; nothing here checks that both are present or that they
        /// agree.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CollRetrVel {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CollRetrVel", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Read as stored. This class does not check it against UpperAxisLimit or LowerAxisLimit.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AxisLength {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AxisLength", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A nullable flag stored apart from UpperAxisLimit and LowerAxisLimit. This class does not
        /// apply the flag to those limits or to positions.
        /// </summary>
        public System.Nullable<bool> CheckAxisLimit {
            get {
                bool o;
                if (this.TryGetValue<bool>("CheckAxisLimit", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// VelocityMax, AccelerationMax, DecelerationMax and JerkMax are each read under their own
        /// key and returned unchanged. None of them is scaled by the conversion factors declared
        /// further down.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity VelocityMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("VelocityMax", out o)) {
                    return o;
                }
                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AccelerationMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AccelerationMax", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Kept apart from AccelerationMax, so a maximum deceleration and a maximum acceleration
        /// can each be present or null independently.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DecelerationMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("DecelerationMax", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The last of the four motion limits; null when TryGetValue reports no value, like the
        /// others.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity JerkMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("JerkMax", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Read independently of HomeSpd below; either may be null while the other is set.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeDetCurr {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HomeDetCurr", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as stored; no conversion factor is applied.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeSpd {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HomeSpd", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A plain double rather than a Quantity, wrapped in Nullable so that a missing value is
        /// null instead of 0.0.
        /// </summary>
        public System.Nullable<double> GearTransmissionRatio {
            get {
                double o;
                if (this.TryGetValue<double>("GearTransmissionRatio", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The conversion factors are only read here; no property in this class multiplies by them.
        /// A null factor means no value was found, not a factor of 1 or 0.
        /// </summary>
        public System.Nullable<double> LengthConversionFactor {
            get {
                double o;
                if (this.TryGetValue<double>("LengthConversionFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Same pattern as LengthConversionFactor: a nullable double returned unchanged.
        /// </summary>
        public System.Nullable<double> VelocityConversionFactor {
            get {
                double o;
                if (this.TryGetValue<double>("VelocityConversionFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Same pattern: the raw stored double, or null when TryGetValue reports no value.
        /// </summary>
        public System.Nullable<double> AccelerationConversionFactor {
            get {
                double o;
                if (this.TryGetValue<double>("AccelerationConversionFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The last of the four conversion factors, with the same null rule as the others.
        /// </summary>
        public System.Nullable<double> JerkConversionFactor {
            get {
                double o;
                if (this.TryGetValue<double>("JerkConversionFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A tolerance read as a Quantity; nothing in this class compares it with
        /// EncoderIndexPosition.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity IdxToEdgeTol {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("IdxToEdgeTol", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Read under its own key. This class does not check that LowerAxisLimit lies below this
        /// value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity UpperAxisLimit {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("UpperAxisLimit", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Independent of UpperAxisLimit, so either limit can be null while the other is set.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity LowerAxisLimit {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("LowerAxisLimit", out o)) {
                    return o;
                }
                return null;
            }
        }


        /// <summary>
        /// ScrewingCurrent1 and ScrewingCurrent2 use separate keys and can each be null
        /// independently.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScrewingCurrent1 {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScrewingCurrent1", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The second of the two screwing currents; returned as stored.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScrewingCurrent2 {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScrewingCurrent2", out o)) {
                    return o;
                }
                return null;
            }
        }
        #endregion Properties
    }

    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(
        Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module,
        "DeCapperDescription")]
    public partial class DeCapper : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, ITeachTarget, IModule, IModuleReference, ICapability, IAttachable, IMoveTarget, ICapper, IObjectContainer, IDecapper {
        #region Constructors

        /// <summary>
        /// Internal, like the drive constructor, so outside assemblies receive DeCapper instances
        /// from this assembly's code rather than creating them.
        /// </summary>
        internal DeCapper() : base() {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Must stay equal to the name given in the DeCapper attribute, because nothing here keeps
        /// the two strings in step.
        /// </summary>
        public static string TypeName {
            get {
                return "DeCapperDescription";
            }
        }

        /// <summary>
        /// Same reflection lookup as the drive's Metadata, but on typeof(DeCapper). Reading [0]
        /// depends on the single attribute applied above this class.
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
            get {
                return typeof(DeCapper).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// An integer under the key MaxIndex. Centrifuge8x2mL has its own property with the same
        /// key, and each reads from its own instance.
        /// </summary>
        public System.Nullable<int> MaxIndex {
            get {
                int o;
                if (this.TryGetValue<int>("MaxIndex", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as stored. Whether it is checked is set by HeightCheck further down, which this
        /// class does not combine with it.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Height {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Height", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Bracket, jaw chuck and screwing each have a speed factor and a force factor. Unlike the
        /// drive's conversion factors, these are Quantity values rather than doubles.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BracketSpeedFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("BracketSpeedFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Read independently of BracketSpeedFactor, so this class allows one to be set while the
        /// other is null.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BracketForceFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("BracketForceFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The jaw-chuck speed factor; it uses its own key even though DeCapperJawChuckDrive has
        /// motion limits of its own.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity JawChuckSpeedFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("JawChuckSpeedFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Paired with JawChuckSpeedFactor; null when TryGetValue reports no value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity JawChuckForceFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("JawChuckForceFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Screwing speed factor, read under its own key.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScrewingSpeedFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScrewingSpeedFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Screwing force factor, independent of the speed factor above.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScrewingForceFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScrewingForceFactor", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike the bracket, jaw chuck and screwing groups above, unscrewing has only a speed
        /// factor; this class reads no unscrewing force factor.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity UnscrewingSpeedFactor {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("UnscrewingSpeedFactor", out o)) {
                    return o;
                }
                return null;
            }
        }


        /// <summary>
        /// Left arm currents for the positive and negative directions use separate keys, so each
        /// direction can be missing on its own.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RobotArmLeftPosDirMoveCurrent {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("RobotArmLeftPosDirMoveCurrent", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The negative-direction current for the left arm; returned as stored.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RobotArmLeftNegDirMoveCurrent {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("RobotArmLeftNegDirMoveCurrent", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the IModuleReference that TryGetValue yields, without resolving it to a module,
        /// or null when none is found.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference CalibratedRobotArmLeft {
            get {
                Telbezo.Palplus.Integration.Driver.IModuleReference o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("CalibratedRobotArmLeft", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The right arm mirrors the left: separate positive and negative direction currents, each
        /// of which can be null.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RobotArmRightPosDirMoveCurrent {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("RobotArmRightPosDirMoveCurrent", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The negative-direction current for the right arm; returned as stored.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity RobotArmRightNegDirMoveCurrent {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("RobotArmRightNegDirMoveCurrent", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Same as CalibratedRobotArmLeft, but for the right arm; null when no reference is stored.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference CalibratedRobotArmRight {
            get {
                Telbezo.Palplus.Integration.Driver.IModuleReference o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("CalibratedRobotArmRight", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The minimum and maximum unscrewing pull forces are separate keys. This class checks
        /// neither that the minimum is below the maximum nor that both are present.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinUnscrewingPullForce {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MinUnscrewingPullForce", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The upper bound paired with MinUnscrewingPullForce; read independently.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxUnscrewingPullForce {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MaxUnscrewingPullForce", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The screwing push-force bounds follow the same pattern as the pull-force bounds above:
        /// two keys with no check between them.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinScrewingPushForce {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MinScrewingPushForce", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The upper bound paired with MinScrewingPushForce.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxScrewingPushForce {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MaxScrewingPushForce", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A single force value with no minimum or maximum counterpart in this class.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity JawChuckRaiseForce {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("JawChuckRaiseForce", out o)) {
                    return o;
                }
                return null;
            }
        }


        /// <summary>
        /// Small, medium and large relax distances are three independent keys. Choosing among them
        /// happens outside these getters.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BracketRelaxDistanceSmall {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("BracketRelaxDistanceSmall", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The medium relax distance; null when TryGetValue reports no value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BracketRelaxDistanceMedium {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("BracketRelaxDistanceMedium", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The large relax distance; returned as stored.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity BracketRelaxDistanceLarge {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("BracketRelaxDistanceLarge", out o)) {
                    return o;
                }
                return null;
            }
        }


        /// <summary>
        /// The flag and HeightCheckMaxDeviation are separate keys, so from this class's view a true
        /// flag with a null deviation is possible.
        /// </summary>
        public System.Nullable<bool> HeightCheck {
            get {
                bool o;
                if (this.TryGetValue<bool>("HeightCheck", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The tolerance for the height check; nothing here compares it with Height.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity HeightCheckMaxDeviation {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("HeightCheckMaxDeviation", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Three-state flag, like HeightCheck: true, false or null.
        /// </summary>
        public System.Nullable<bool> SlipCheck {
            get {
                bool o;
                if (this.TryGetValue<bool>("SlipCheck", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Leave is 0, which is also the enum's default value.
        /// </summary>
        public enum UnrecoverableErrorBehaviorOptions {

            Leave = 0,

            Dispose = 1
        }

        /// <summary>
        /// The raw integer behind UnrecoverableErrorBehavior_Enum; null when TryGetValue reports no
        /// value.
        /// </summary>
        public System.Nullable<int> UnrecoverableErrorBehavior {
            get {
                int o;
                if (this.TryGetValue<int>("UnrecoverableErrorBehavior", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Raw 0 parses to Leave and raw 1 to Dispose. Any other number, such as 5, parses without
        /// error to an unnamed value, and a null raw value makes Enum.Parse throw
        /// ArgumentException.
        /// </summary>
        public DeCapper.UnrecoverableErrorBehaviorOptions UnrecoverableErrorBehavior_Enum {
            get {
                return (DeCapper.UnrecoverableErrorBehaviorOptions)(System.Enum.Parse(typeof(DeCapper.UnrecoverableErrorBehaviorOptions), this.UnrecoverableErrorBehavior.ToString()));
            }
        }

        /// <summary>
        /// Starts at 1, so no member has the value 0. Both default(WasteTypeOptions) and a raw 0
        /// give an unnamed value rather than Small.
        /// </summary>
        public enum WasteTypeOptions {

            Small = 1,

            Large = 2
        }

        /// <summary>
        /// The raw integer behind WasteType_Enum; null when TryGetValue reports no value.
        /// </summary>
        public System.Nullable<int> WasteType {
            get {
                int o;
                if (this.TryGetValue<int>("WasteType", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Raw 2 becomes "2" and parses to Large. Raw 0 parses to an unnamed value, and a null
        /// WasteType makes the parse throw.
        /// </summary>
        public DeCapper.WasteTypeOptions WasteType_Enum {
            get {
                return (DeCapper.WasteTypeOptions)(System.Enum.Parse(typeof(DeCapper.WasteTypeOptions), this.WasteType.ToString()));
            }
        }

        /// <summary>
        /// A nullable flag; null means no value was found, not false.
        /// </summary>
        public System.Nullable<bool> EnforceDeCapperVials {
            get {
                bool o;
                if (this.TryGetValue<bool>("EnforceDeCapperVials", out o)) {
                    return o;
                }
                return null;
            }
        }
        #endregion Properties
    }

    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(
        Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module,
        "Centrifuge8x2mLDescription")]
    public partial class Centrifuge8x2mL : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, ICentrifuge, IModule, IModuleReference, ICapability, IObjectContainer, IMoveTarget, IRotator, ITeachTarget {
        #region Constructors

        /// <summary>
        /// Internal constructor with no arguments passed to DynamicModule, matching the other two
        /// classes.
        /// </summary>
        internal Centrifuge8x2mL() : base() {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Must match the name in the Centrifuge8x2mL attribute; the two strings are kept equal
        /// only by hand.
        /// </summary>
        public static string TypeName {
            get {
                return "Centrifuge8x2mLDescription";
            }
        }

        /// <summary>
        /// Reflection lookup on typeof(Centrifuge8x2mL), relying on the single attribute applied
        /// above the class for index [0].
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
            get {
                return typeof(Centrifuge8x2mL).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// A Quantity that is re-read on every access, so consecutive reads can differ if the
        /// stored speed changes.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualSpeed {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualSpeed", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// An int, unlike ActualSpeed, so this property holds no fractional part.
        /// </summary>
        public System.Nullable<int> ActualGForce {
            get {
                int o;
                if (this.TryGetValue<int>("ActualGForce", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as stored; this class applies no limit to the temperature.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualRotorTemperature {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualRotorTemperature", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Same key name as DeCapper.MaxIndex, but read from this centrifuge instance.
        /// </summary>
        public System.Nullable<int> MaxIndex {
            get {
                int o;
                if (this.TryGetValue<int>("MaxIndex", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A threshold read as a Quantity; nothing in this class compares it with a measured value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ImbalanceThreshold {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ImbalanceThreshold", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A 32-bit count, so values above int.MaxValue cannot be held by this property.
        /// </summary>
        public System.Nullable<int> RotorCentrifugationCycleCount {
            get {
                int o;
                if (this.TryGetValue<int>("RotorCentrifugationCycleCount", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as the stored string without parsing. Callers that need a date must parse it
        /// themselves and handle null.
        /// </summary>
        public string RotorCentrifugationCycleCountResetDate {
            get {
                string o;
                if (this.TryGetValue<string>("RotorCentrifugationCycleCountResetDate", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// The belt counter; separate from the rotor counter, with its own reset date below.
        /// </summary>
        public System.Nullable<int> BeltCentrifugationCycleCount {
            get {
                int o;
                if (this.TryGetValue<int>("BeltCentrifugationCycleCount", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Stored as a string like the rotor reset date, and returned unparsed.
        /// </summary>
        public string BeltCentrifugationCycleCountResetDate {
            get {
                string o;
                if (this.TryGetValue<string>("BeltCentrifugationCycleCountResetDate", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// A 32-bit count, read independently of the cycle counts.
        /// </summary>
        public System.Nullable<int> TotalRotorRevolutionCount {
            get {
                int o;
                if (this.TryGetValue<int>("TotalRotorRevolutionCount", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// This class does not require this total to match the rotor or belt cycle counts.
        /// </summary>
        public System.Nullable<int> TotalCentrifugationCycleCount {
            get {
                int o;
                if (this.TryGetValue<int>("TotalCentrifugationCycleCount", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as a Quantity exactly as stored; null when TryGetValue reports no value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AutoStop {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity o;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("AutoStop", out o)) {
                    return o;
                }
                return null;
            }
        }

        /// <summary>
        /// Three-state flag: true, false, or null when no value is found.
        /// </summary>
        public System.Nullable<bool> CheckVialGeometry {
            get {
                bool o;
                if (this.TryGetValue<bool>("CheckVialGeometry", out o)) {
                    return o;
                }
                return null;
            }
        }
        #endregion Properties
    }
}
