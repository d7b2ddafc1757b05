/*
 * Gives the drive module registered as "DriveVGantryDescription" a typed, read-only view over the
 * named values of its DynamicModule base. Each getter uses its own property name as the key and
 * returns null when TryGetValue reports failure. The key set includes every key of
 * DriveVDsiGantry, plus EncoderIndexPositionMounted, EncoderIndexPositionUnmounted, ImpactForce,
 * ImpactBoost and ImpactBoostTime. DeviceError and DeviceState also get enum views, made by
 * formatting the integer and parsing it back. There are no fields or setters, so no call order is
 * required.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;


namespace Telbezo.Palplus.Integration.Driver.Modules{
    /// <summary>
    /// The description string here names the module type and must match the literal returned by
    /// TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "DriveVGantryDescription")]
    internal class DriveVGantry : DynamicModule {
        
		/// <summary>
		/// Nothing is set up here; all values come from the DynamicModule base, and only code in
		/// this assembly can create an instance.
		/// </summary>
		internal DriveVGantry() {
        }

		/// <summary>
		/// Static, so callers can obtain the type key without an instance; keep it equal to the
		/// attribute argument above.
		/// </summary>
		public static string TypeName { get { return "DriveVGantryDescription"; } }

        /// <summary>
        /// Reads back the attribute declared on this class; index 0 exists because the attribute is
        /// applied here, and inherited attributes are not searched.
        /// </summary>
        static DriverModelObjectAttribute Metadata {
            get { return typeof(DriveVGantry).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
		
        
		/// <summary>
		/// Returns null when TryGetValue reports false, so a missing id is not confused with id 0.
		/// </summary>
		public int? DeviceWriteMapId { get { int o; if (TryGetValue<int>("DeviceWriteMapId",out o)) { return o; } return null; } }
        
        		/// <summary>
        		/// These enums are nested types distinct from those of DriveVDsiGantry, even though
        		/// their members match, so values move between the two only by casting. Value 6 has
        		/// two names.
        		/// </summary>
        		public enum DeviceErrorOptions { None=0,  PllNotLocked=1,  ComputingTime=2,  I2tLimitMotorOrDrive=3,  CurrentLimitMotorOrDrive=4,  BridgeVoltageOutOfRange=5,  BridgeOverCurrentLimit=6,  OverCurrentOrMidVoltageError=6,  TemperatureLimit=7,  VoltageOutOfRange=8,  ExternalError=9,  NoValidTamaCodeAvailable=10,  InvalidPersistentParameters=11,  TamaOutOfMemory=12,  TamaDivisionByZero=13,  TamaNullReference=14,  TamaIndexOutOfRange=15,  TamaCorruptedState=16,  MonitorIsNotRunning=17,  InvalidEepromData=18,  EepromWriteOperationFailed=19,  SafeTorqueOffActiveWarning=20,  SafeTorqueOffInconsistent=21,  SafeTorqueOffStartupTestFailure=22,  SafeTorqueOffPulseTestFailure=23,  SafeTorqueOffTemperatureLimit=24,  PhaseShort=25,  MidVoltageOutOfRange=26,  PowerLinesNotOk=27,  EncoderMagneticLevelOutOfRange=128 }
        		/// <summary>
        		/// The integer is formatted as text and parsed back: DeviceError 3 gives "3" and
        		/// then I2tLimitMotorOrDrive, and an unnamed code such as 50 still parses without
        		/// error. A null DeviceError formats as empty text, which makes Enum.Parse throw.
        		/// </summary>
        		public DeviceErrorOptions DeviceError_Enum { get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions),DeviceError.ToString()); } }
        		
        public int? DeviceError { get { int o; if (TryGetValue<int>("DeviceError",out o)) { return o; } return null; } }
        
        		public enum DeviceStateOptions { StartUp=-1,  NotReadyToSwitchOn=0,  ReadyToSwitchOn=1,  Operational=2,  FaultReactionActive=3,  FaultPending=4 }
        		/// <summary>
        		/// DeviceState -1 parses to StartUp and 4 to FaultPending; a null DeviceState makes
        		/// this getter throw, so read DeviceState first.
        		/// </summary>
        		public DeviceStateOptions DeviceState_Enum { get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions),DeviceState.ToString()); } }
        		
        public int? DeviceState { get { int o; if (TryGetValue<int>("DeviceState",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// Quantity values are returned as TryGetValue produced them; null covers both an absent
		/// key and a stored null.
		/// </summary>
		public Entities.Quantity DynRedFactor { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("DynRedFactor",out o)) { return o; } return null; } }
        
        
        
        public bool? IsCalibrated { get { bool o; if (TryGetValue<bool>("IsCalibrated",out o)) { return o; } return null; } }
        
        
        /// <summary>
        /// Null means the flag was not reported, which is different from a reported false.
        /// </summary>
        public bool? IsHomed { get { bool o; if (TryGetValue<bool>("IsHomed",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity ActualPosition { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("ActualPosition",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity PositionErrorLimit { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("PositionErrorLimit",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity ReferencePosition { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("ReferencePosition",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity EncoderIndexPosition { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("EncoderIndexPosition",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity CollRetrDist { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("CollRetrDist",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity CollRetrVel { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("CollRetrVel",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity AxisLength { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("AxisLength",out o)) { return o; } return null; } }
        
        
        public bool? CheckAxisLimit { get { bool o; if (TryGetValue<bool>("CheckAxisLimit",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity VelocityMax { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("VelocityMax",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity AccelerationMax { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("AccelerationMax",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity DecelerationMax { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("DecelerationMax",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity JerkMax { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("JerkMax",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity HomeDetCurr { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("HomeDetCurr",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity HomeSpd { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("HomeSpd",out o)) { return o; } return null; } }
        
        
        
        /// <summary>
        /// Bare doubles without units, unlike the Quantity getters; callers apply them themselves.
        /// </summary>
        public double? GearTransmissionRatio { get { double o; if (TryGetValue<double>("GearTransmissionRatio",out o)) { return o; } return null; } }
        
        
        public double? LengthConversionFactor { get { double o; if (TryGetValue<double>("LengthConversionFactor",out o)) { return o; } return null; } }
        
        
        public double? VelocityConversionFactor { get { double o; if (TryGetValue<double>("VelocityConversionFactor",out o)) { return o; } return null; } }
        
        
        public double? AccelerationConversionFactor { get { double o; if (TryGetValue<double>("AccelerationConversionFactor",out o)) { return o; } return null; } }
        
        
        public double? JerkConversionFactor { get { double o; if (TryGetValue<double>("JerkConversionFactor",out o)) { return o; } return null; } }
        
        
        
		/// <summary>
		/// From here on the keys go beyond the DriveVDsiGantry set: two extra encoder index
		/// readings and the three impact values.
		/// </summary>
		public Entities.Quantity IdxToEdgeTol { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("IdxToEdgeTol",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// Read alongside EncoderIndexPositionUnmounted and EncoderIndexPosition; each is a
		/// separate key and may be absent independently.
		/// </summary>
		public Entities.Quantity EncoderIndexPositionMounted { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("EncoderIndexPositionMounted",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity EncoderIndexPositionUnmounted { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("EncoderIndexPositionUnmounted",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// The limits are read separately; no ordering between UpperAxisLimit and LowerAxisLimit is
		/// enforced here.
		/// </summary>
		public Entities.Quantity UpperAxisLimit { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("UpperAxisLimit",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity LowerAxisLimit { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("LowerAxisLimit",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// ImpactForce, ImpactBoost and ImpactBoostTime are independent keys, so any of them may be
		/// null while the others hold values.
		/// </summary>
		public Entities.Quantity ImpactForce { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("ImpactForce",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity ImpactBoost { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("ImpactBoost",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// The last getter follows the same rule as the rest: null when TryGetValue reports false.
		/// </summary>
		public Entities.Quantity ImpactBoostTime { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("ImpactBoostTime",out o)) { return o; } return null; } }
        
        
	}
}
