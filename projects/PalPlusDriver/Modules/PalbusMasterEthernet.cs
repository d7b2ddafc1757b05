/*
 * Exposes a module's device error and state codes and its settings as typed, nullable properties
 * read from the DynamicModule value store. Each raw property calls base.TryGetValue with a fixed
 * key and returns null when no value is obtained. The *_Enum properties turn those raw integers
 * into the nested enums by parsing their text. The class attribute names the same description
 * string that TypeName returns.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Reflection;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Module, "PalbusMasterEthernetDescription")]
    internal class PalbusMasterEthernet : DynamicModule
    {
        /// <summary>
        /// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError both equal 6, so a parsed 6
        /// equals either name, and converting it back to text may give either one.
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
        }

        public enum DeviceStateOptions
        {
            /// <summary>
            /// StartUp is -1, so DeviceState_Enum parses the text "-1" into StartUp; the remaining
            /// states run from 0 to 4.
            /// </summary>
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }

        /// <summary>
        /// These values are not consecutive: a stored BeepVolume of 5 gives Option3 and 33 (0x21)
        /// gives Option5, while 4 has no name and comes back as an unnamed BeepVolumeOptions value.
        /// </summary>
        public enum BeepVolumeOptions
        {
            Option1 = 0x2,
            Option2 = 0x3,
            Option3 = 0x5,
            Option4 = 0x8,
            Option5 = 0x21,
        }

        /// <summary>
        /// The constructor is internal, so only this assembly can create the object; it sets
        /// nothing, and every value is read from the base store.
        /// </summary>
        internal PalbusMasterEthernet()
        {
        }

        public static string TypeName
        {
            get { return "PalbusMasterEthernetDescription";
            }
        }

        /// <summary>
        /// Reads the class-level attribute by reflection on each access, without inheritance, and
        /// takes the first match; the attribute declared on this class gives that lookup its entry.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
			get { 
                return typeof(PalbusMasterEthernet).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
			}
		}

        public int? DeviceWriteMapId
        {
            get
            {
                int temp;
				if(base.TryGetValue<int>("DeviceWriteMapId", out temp))
				{
					return temp;
				}

				return null;
            }
        }

        public DeviceErrorOptions DeviceError_Enum
        {
            get { 
                // Converts the nullable code to text and lets Enum.Parse read it as a number, so a
                // code with no named member, such as 42, comes back as an unnamed
                // DeviceErrorOptions value rather than being rejected; a null DeviceError has no
                // number to parse, and Enum.Parse throws.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
            }
        }

        public int? DeviceError
        {
            get
            {

                int temp2;
				// The out variable holds a usable value only when TryGetValue succeeds; otherwise
				// the getter returns null, so an absent value stays distinct from zero.
				if(base.TryGetValue<int>("DeviceError", out temp2))
				{
					return temp2;
				}

				return null;
            }
        }

        public DeviceStateOptions DeviceState_Enum
        {
            get { 
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
            }
        }

        public int? DeviceState
        {
            get
            {

                int temp3;
				if(base.TryGetValue<int>("DeviceState", out temp3))
				{
					return temp3;
				}

				return null;
            }
        }

        public BeepVolumeOptions BeepVolume_Enum
        {
            get { 
                return (BeepVolumeOptions)Enum.Parse(typeof(BeepVolumeOptions), this.BeepVolume.ToString());
            }
        }

        public int? BeepVolume
        {
            get
            {

                int temp4;
				if(base.TryGetValue<int>("BeepVolume", out temp4))
				{
					return temp4;
				}

				return null;
            }
        }

        public bool? BeepBeforeMove
        {
            get
            {

                bool temp5;
				if(base.TryGetValue<bool>("BeepBeforeMove", out temp5))
				{
					return temp5;
				}

				return null;
            }
        }

        public int? ReferencePointId
        {
            get
            {

                int temp6;
				if(base.TryGetValue<int>("ReferencePointId", out temp6))
				{
					return temp6;
				}

				return null;
            }
        }

        public bool? CreateReferencePointId
        {
            get
            {

                bool temp7;
				if(base.TryGetValue<bool>("CreateReferencePointId", out temp7))
				{
					return temp7;
				}

				return null;
            }
        }

        public EuclideanVector TeachingReference
        {
            get
            {

                EuclideanVector temp8;
				// For the vector-valued settings, a failed lookup also returns null, just as it
				// does for the nullable value types above.
				if(base.TryGetValue<EuclideanVector>("TeachingReference", out temp8))
				{
					return temp8;
				}

				return null;
            }
        }

        public EuclideanVector TeachingReferenceRightArm
        {
            get
            {

                EuclideanVector temp9;
				if(base.TryGetValue<EuclideanVector>("TeachingReferenceRightArm", out temp9))
				{
					return temp9;
				}

				return null;
            }
        }
    }
}
