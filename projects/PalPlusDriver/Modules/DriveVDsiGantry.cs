/*
 * Gives the drive module registered as "DriveVDsiGantryDescription" a typed, read-only view over
 * values held by its DynamicModule base. Each property looks up a string key equal to its own name
 * through the inherited TryGetValue. When that lookup reports failure, the property returns null,
 * so a missing value can be told apart from zero or false. The two status codes, DeviceError and
 * DeviceState, are also offered as enums by turning the raw integer into text and parsing it back.
 * The class keeps no fields and has no setters, so reads can happen in any order.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;


namespace Telbezo.Palplus.Integration.Driver.Modules{
    /// <summary>
    /// Marks the class as a Module in the driver model; Metadata below reads this attribute back by
    /// reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "DriveVDsiGantryDescription")]
    internal class DriveVDsiGantry : DynamicModule {
        
		/// <summary>
		/// The body is empty, so every value comes from the DynamicModule base; being internal,
		/// instances can only be created inside this assembly.
		/// </summary>
		internal DriveVDsiGantry() {
        }

		/// <summary>
		/// Static, so the type key can be read without an instance; renaming it means changing this
		/// literal and the attribute argument together.
		/// </summary>
		public static string TypeName { get { return "DriveVDsiGantryDescription"; } }

        /// <summary>
        /// Index 0 cannot be out of range because the attribute is declared directly on this class;
        /// inherit is false, so only this class's own declaration is searched.
        /// </summary>
        static DriverModelObjectAttribute Metadata {
            get { return typeof(DriveVDsiGantry).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
		
        
		/// <summary>
		/// Every getter below has this shape: the key is the property name, and null means
		/// TryGetValue reported false, so check HasValue before use.
		/// </summary>
		public int? DeviceWriteMapId { get { int o; if (TryGetValue<int>("DeviceWriteMapId",out o)) { return o; } return null; } }
        
        		/// <summary>
        		/// Two names share value 6, so a parsed 6 equals both BridgeOverCurrentLimit and
        		/// OverCurrentOrMidVoltageError, and which name ToString prints is not fixed; 128
        		/// stands apart from the 0 to 27 run.
        		/// </summary>
        		public enum DeviceErrorOptions { None=0,  PllNotLocked=1,  ComputingTime=2,  I2tLimitMotorOrDrive=3,  CurrentLimitMotorOrDrive=4,  BridgeVoltageOutOfRange=5,  BridgeOverCurrentLimit=6,  OverCurrentOrMidVoltageError=6,  TemperatureLimit=7,  VoltageOutOfRange=8,  ExternalError=9,  NoValidTamaCodeAvailable=10,  InvalidPersistentParameters=11,  TamaOutOfMemory=12,  TamaDivisionByZero=13,  TamaNullReference=14,  TamaIndexOutOfRange=15,  TamaCorruptedState=16,  MonitorIsNotRunning=17,  InvalidEepromData=18,  EepromWriteOperationFailed=19,  SafeTorqueOffActiveWarning=20,  SafeTorqueOffInconsistent=21,  SafeTorqueOffStartupTestFailure=22,  SafeTorqueOffPulseTestFailure=23,  SafeTorqueOffTemperatureLimit=24,  PhaseShort=25,  MidVoltageOutOfRange=26,  PowerLinesNotOk=27,  EncoderMagneticLevelOutOfRange=128 }
        		/// <summary>
        		/// For example, DeviceError 7 becomes "7" and then TemperatureLimit; 99 also
        		/// parses, giving an enum value with no name. A null DeviceError formats as empty
        		/// text and Enum.Parse throws, so test DeviceError first.
        		/// </summary>
        		public DeviceErrorOptions DeviceError_Enum { get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions),DeviceError.ToString()); } }
        		
        public int? DeviceError { get { int o; if (TryGetValue<int>("DeviceError",out o)) { return o; } return null; } }
        
        		/// <summary>
        		/// StartUp is -1, so this code is signed; Enum.Parse accepts "-1" and maps it to
        		/// StartUp.
        		/// </summary>
        		public enum DeviceStateOptions { StartUp=-1,  NotReadyToSwitchOn=0,  ReadyToSwitchOn=1,  Operational=2,  FaultReactionActive=3,  FaultPending=4 }
        		/// <summary>
        		/// Same route as DeviceError_Enum: DeviceState 2 gives "2" and then Operational,
        		/// while a null DeviceState makes Enum.Parse throw.
        		/// </summary>
        		public DeviceStateOptions DeviceState_Enum { get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions),DeviceState.ToString()); } }
        		
        public int? DeviceState { get { int o; if (TryGetValue<int>("DeviceState",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// Quantity getters hand back whatever TryGetValue produced, so null means either the key
		/// is absent or it was stored as null.
		/// </summary>
		public Entities.Quantity DynRedFactor { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("DynRedFactor",out o)) { return o; } return null; } }
        
        
        
        /// <summary>
        /// The nullable bool keeps "not reported" apart from a reported false.
        /// </summary>
        public bool? IsCalibrated { get { bool o; if (TryGetValue<bool>("IsCalibrated",out o)) { return o; } return null; } }
        
        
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
        /// The ratio and the four conversion factors come back as bare doubles with no unit, unlike
        /// the Quantity properties.
        /// </summary>
        public double? GearTransmissionRatio { get { double o; if (TryGetValue<double>("GearTransmissionRatio",out o)) { return o; } return null; } }
        
        
        public double? LengthConversionFactor { get { double o; if (TryGetValue<double>("LengthConversionFactor",out o)) { return o; } return null; } }
        
        
        public double? VelocityConversionFactor { get { double o; if (TryGetValue<double>("VelocityConversionFactor",out o)) { return o; } return null; } }
        
        
        public double? AccelerationConversionFactor { get { double o; if (TryGetValue<double>("AccelerationConversionFactor",out o)) { return o; } return null; } }
        
        
        public double? JerkConversionFactor { get { double o; if (TryGetValue<double>("JerkConversionFactor",out o)) { return o; } return null; } }
        
        
        
		public Entities.Quantity IdxToEdgeTol { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("IdxToEdgeTol",out o)) { return o; } return null; } }
        
        
		/// <summary>
		/// Upper and lower limits are read independently; nothing here relates them to each other
		/// or to CheckAxisLimit.
		/// </summary>
		public Entities.Quantity UpperAxisLimit { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("UpperAxisLimit",out o)) { return o; } return null; } }
        
        
		public Entities.Quantity LowerAxisLimit { get { Entities.Quantity o; if (TryGetValue<Entities.Quantity>("LowerAxisLimit",out o)) { return o; } return null; } }
        
        
	}
}
