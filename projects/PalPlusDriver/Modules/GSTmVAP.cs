namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

	/// <summary>
	/// GS Thermoshake VAP lid module
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "GSTmVAPDescription")]
	public class GSTmVAP : DynamicModule, IAgitator, IRotator, IObjectContainer, IMoveTarget, ITeachTarget, IIncubator, IVialContainer, ITemperatureControl, IVolatileObjectFactory
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GSTmVAP"/> class.
		/// </summary>
		internal GSTmVAP()
		{ }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the model object type name.
		/// </summary>
		/// <value>The model object type name.</value>
		public static new string TypeName
		{
			// This string must stay equal to the name in the DriverModelObject attribute on this
			// class, because both identify the same model object type.
			get
			{
				return "GSTmVAPDescription";
			}
		}

		/// <summary>
		/// Gets the meta data of the DriverModelObject.
		/// </summary>
		/// <value>The meta data.</value>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 is always present because the attribute is declared on this class.
				// Inherited attributes are not searched, so a subclass without its own attribute
				// would make this throw.
				return (DriverModelObjectAttribute)typeof(GSTmVAP).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
			}
		}

		/// <summary>
		/// Index of the last entry
		/// </summary>
		/// <value>The max index.</value>
		/// <remarks>Revision: Added in 6.0.27843.0</remarks>
		public int? MaxIndex // MaxIndex
		{
			// The value is null when the key is absent or cannot be read as an int, so callers can
			// tell "not reported" apart from a real index of 0.
			get
			{
				int value;
				if (TryGetValue<int>("MaxIndex", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Maximum upper set point temperature of the heater
		/// </summary>
		/// <value>The max temperature.</value>
		public Quantity MaxTemperature // MaxTemperature
		{
			// A missing key returns default(Quantity), not null, so an absent limit looks like a
			// zero quantity rather than "unknown".
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("MaxTemperature", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Minimum lower set point temperature of the heater
		/// </summary>
		/// <value>The minimum temperature.</value>
		public Quantity MinTemperature // MinTemperature
		{
			// A missing key gives default(Quantity). Check for it before using this as a lower
			// bound, or a missing minimum looks like zero.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("MinTemperature", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Fianl standby temperature
		/// </summary>
		/// <value>The standby temperature.</value>
		public Quantity StandbyTemperature // StandbyTemperature
		{
			// Like the other temperatures, an absent value comes back as default(Quantity), not as
			// null.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("StandbyTemperature", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// The set temperature.
		/// </summary>
		/// <value>The temperature setpoint.</value>
		public Quantity TemperatureSetpoint // TemperatureSetpoint
		{
			// This is the requested temperature, and ActualTemperature is the measured one. Both
			// fall back to default(Quantity) when unread.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("TemperatureSetpoint", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Activate the standby cooling by auto standby
		/// </summary>
		/// <value>The state of the standby temp control.</value>
		public bool? StandbyTempControl // StandbyTempControl
		{
			// The value is null when the key is missing, so null must not be treated as false.
			get
			{
				bool value;
				if (TryGetValue<bool>("StandbyTempControl", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Internal sensor value of the heater, calibrated to value of calibration sensor 
		/// </summary>
		/// <value>The actual temperature.</value>
		public Quantity ActualTemperature // ActualTemperature
		{
			// This reading is calibrated against the calibration sensor, and it depends on the
			// calibration and offset values below.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("ActualTemperature", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// DeviceWriteMap ID
		/// </summary>
		/// <value>The device write map id.</value>
		public int? DeviceWriteMapId // DeviceWriteMapId
		{
			// The value is null when the key is absent. It is kept as an int so it can be matched
			// against map ids such as the needle guide Id.
			get
			{
				int value;
				if (TryGetValue<int>("DeviceWriteMapId", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Enumeration of device errors
		/// </summary>
		/// <value>The device error enum.</value>
		public DeviceErrorOptions DeviceError_Enum
		{
			// This parses the decimal text of DeviceError by name or number. If DeviceError is
			// null, Enum.Parse throws ArgumentException. A numeric code with no matching member,
			// for example 200, does not throw and comes back as an unnamed value. Code 6 has two
			// member names, so compare by value and not by ToString(). For example, 129 parses to
			// TempSensDefect.
			get
			{
				return (GSTmVAP.DeviceErrorOptions)Enum.Parse(typeof(GSTmVAP.DeviceErrorOptions), DeviceError.ToString());
			}
		}

		/// <summary>
		/// ID of the error of the device drive
		/// </summary>
		/// <value>The device error.</value>
		public int? DeviceError // DeviceError
		{
			// This is the raw error code behind DeviceError_Enum. Read it first and check for null
			// before asking for the enum.
			get
			{
				int value;
				if (TryGetValue<int>("DeviceError", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Enumeration of device states
		/// </summary>
		/// <value>The device state enum.</value>
		public DeviceStateOptions DeviceState_Enum
		{
			// This throws ArgumentException when DeviceState is null. Undefined codes come back as
			// unnamed values, not as an error. A raw value of -1 maps to StartUp.
			get
			{
				return (GSTmVAP.DeviceStateOptions)Enum.Parse(typeof(GSTmVAP.DeviceStateOptions), DeviceState.ToString());
			}
		}

		/// <summary>
		/// State of the device drive
		/// </summary>
		/// <value>State of the device.</value>
		public int? DeviceState // DeviceState
		{
			// This is the raw state code. It can be negative, because -1 means startup, so do not
			// treat negative numbers as invalid.
			get
			{
				int value;
				if (TryGetValue<int>("DeviceState", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Dynamic velocity reduction factor for probe plate: 0..1
		/// </summary>
		/// <value>The dynamic red factor.</value>
		/// <remarks>Revision: Added in 13.0.05750.0</remarks>
		public double? DynRedFactor // DynRedFactor
		{
			// The value is null when the key is absent. The expected range of 0 to 1 is not
			// checked here.
			get
			{
				double value;
				if (TryGetValue<double>("DynRedFactor", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Set true if module was initialized
		/// </summary>
		/// <value><c>true</c> if this instance is homed; otherwise, <c>false</c>.</value>
		public bool? IsHomed // IsHomed
		{
			// This is a three-state result: null means the homing state was not reported, which is
			// not the same as false.
			get
			{
				bool value;
				if (TryGetValue<bool>("IsHomed", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Actual lid position of heater block
		/// </summary>
		/// <value>The actual position.</value>
		public Quantity ActualPosition // ActualPosition
		{
			// A missing key gives default(Quantity), which cannot be told apart from a position
			// reading of zero.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("ActualPosition", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Calibration value of temp control at minimum operational temperature
		/// </summary>
		/// <value>The calibration temperature1.</value>
		/// <remarks>Revision: Added in 12.0.04000.0</remarks>
		public Quantity CalibrationTemperature1 // CalibrationTemperature1
		{
			// Like all Quantity getters here, this yields default(Quantity) when the key is
			// missing, including on devices that do not report it.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("CalibrationTemperature1", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Calibration value of temp control at minimum operational temperature
		/// </summary>
		/// <value>The calibration temperature2.</value>
		/// <remarks>Revision: Added in 12.0.04000.0</remarks>
		public Quantity CalibrationTemperature2 // CalibrationTemperature2
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("CalibrationTemperature2", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Calibration value of temp control at minimum operational temperature
		/// </summary>
		/// <value>The temperature sensor offset.</value>
		/// <remarks>Revision: Added in 12.0.04000.0</remarks>
		public Quantity TemperatureSensorOffset // TemperatureSensorOffset
		{
			// A missing key yields default(Quantity), which reads the same as a zero offset.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("TemperatureSensorOffset", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Scaling value of temp control at maximum operational temperature
		/// </summary>
		/// <value>The temperature sensor gain.</value>
		/// <remarks>Revision: Added in 12.0.04000.0</remarks>
		public double? TemperatureSensorGain // TemperatureSensorGain
		{
			// The gain is a plain double with no unit. It is null when absent, so do not
			// substitute 0 when scaling.
			get
			{
				double value;
				if (TryGetValue<double>("TemperatureSensorGain", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Ratio of gear transmission of built in stepper motor
		/// </summary>
		/// <value>The gear transmission ratio.</value>
		public double? GearTransmissionRatio // GearTransmissionRatio
		{
			// The value is null when absent. Check for null before using it as a divisor or
			// multiplier.
			get
			{
				double value;
				if (TryGetValue<double>("GearTransmissionRatio", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Stepper motor based conversion of physical to steps
		/// </summary>
		/// <value>The length conversion factor.</value>
		public double? LengthConversionFactor // LengthConversionFactor
		{
			// The value is null when unread. A conversion that uses it must handle the missing
			// case rather than multiply by zero.
			get
			{
				double value;
				if (TryGetValue<double>("LengthConversionFactor", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Stepper motor based conversion of physical velocity to steps
		/// </summary>
		/// <value>The velocity conversion factor.</value>
		public double? VelocityConversionFactor // VelocityConversionFactor
		{
			// The value is null when unread.
			get
			{
				double value;
				if (TryGetValue<double>("VelocityConversionFactor", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Stepper motor based conversion of physical acceleration to steps
		/// </summary>
		/// <value>The acceleration conversion factor.</value>
		public double? AccelerationConversionFactor // AccelerationConversionFactor
		{
			// The value is null when unread.
			get
			{
				double value;
				if (TryGetValue<double>("AccelerationConversionFactor", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Homing speed
		/// </summary>
		/// <value>The home speed.</value>
		public Quantity HomeSpd // HomeSpd
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("HomeSpd", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Enumeration of belt states
		/// </summary>
		/// <value>The state of the belt enum.</value>
		public BeltStateOptions BeltState_Enum
		{
			// This throws ArgumentException when BeltState is null. Codes other than 0 to 3 come
			// back as unnamed values. For example, 2 parses to Warning.
			get
			{
				return (GSTmVAP.BeltStateOptions)Enum.Parse(typeof(GSTmVAP.BeltStateOptions), BeltState.ToString());
			}
		}

		/// <summary>
		/// Drive belt status of shaker
		/// </summary>
		/// <value>The state of the belt.</value>
		public int? BeltState // BeltState
		{
			// This is the raw belt code behind BeltState_Enum. Check it for null first.
			get
			{
				int value;
				if (TryGetValue<int>("BeltState", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Drive belt slip of the module
		/// </summary>
		/// <value>The actual belt slip.</value>
		/// <remarks>Revision: Added in 12.0.04000.0</remarks>
		public Quantity ActualBeltSlip // ActualBeltSlip
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("ActualBeltSlip", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Vial type of vial occupying position 1
		/// </summary>
		/// <value>The pos1 type of VIAL.</value>
		public IModuleReference Pos1VialType // Pos1VialType
		{
			// The value is null both when the key is absent and when no vial type is set for
			// position 1.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Pos1VialType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Vial type of vial occupying position 2
		/// </summary>
		/// <value>The pos2 type of VIAL.</value>
		public IModuleReference Pos2VialType // Pos2VialType
		{
			// The value is null when the key is missing.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Pos2VialType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Vial type of vial occupying position 3
		/// </summary>
		/// <value>The pos3 type of VIAL.</value>
		public IModuleReference Pos3VialType // Pos3VialType
		{
			// The value is null when the key is missing.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Pos3VialType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Vial type of vial occupying position 4
		/// </summary>
		/// <value>The pos4 type of VIAL.</value>
		public IModuleReference Pos4VialType // Pos4VialType
		{
			// The value is null when the key is missing.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Pos4VialType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Vial type of vial occupying position 5
		/// </summary>
		/// <value>The pos5 type of VIAL.</value>
		public IModuleReference Pos5VialType // Pos5VialType
		{
			// The value is null when the key is missing.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Pos5VialType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Vial type of vial occupying position 6
		/// </summary>
		/// <value>The pos6 type of VIAL.</value>
		public IModuleReference Pos6VialType // Pos6VialType
		{
			// The value is null when the key is missing.
			get
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Pos6VialType", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// The offset of the vial teach point in the context of the teach target, e.g. robot, scael. Can be null.
		/// </summary>
		/// <value>The vial teach point offset.</value>
		public EuclideanVector VialTeachPointOffset // VialTeachPointOffset
		{
			// This returns null when the key is missing, so callers must handle a missing offset.
			get
			{
				EuclideanVector value;
				if (TryGetValue<EuclideanVector>("VialTeachPointOffset", out value))
				{
					return value;
				}
				return null;
			}
		}

		#region Configuration
		/// <summary>
		/// Servo task - defines the pulse width for servodrive pulses 
		/// read from f.o.p. prior to sensor mid interruption
		/// </summary>
		/// <value>The servo drive pulse width locked.</value>
		public Quantity ServoDrivePulseWidthLocked // ServoDrivePulseWidthLocked
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("ServoDrivePulseWidthLocked", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Servo task - defines the pulse width for servodrive pulses 
		/// read from f.o.p. after sensor mid interruption
		/// </summary>
		/// <value>The servo drive pulse width unlocked.</value>
		/// <remarks>Revision: Added in 13.0.05750.0</remarks>
		public Quantity ServoDrivePulseWidthUnlocked // ServoDrivePulseWidthUnlocked
		{
			// A missing key yields default(Quantity).
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("ServoDrivePulseWidthUnlocked", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Only for testing, search for the target cavitiy every time, do not rely on stored location values.
		/// </summary>
		/// <value><c>true</c> if this instance is find cavity allowed; otherwise, <c>false</c>.</value>
		/// <remarks>Revision: Added in 13.0.05750.0</remarks>
		public bool? IsFindCavityAllowed // IsFindCavityAllowed
		{
			// The value is null when not configured, so do not read null as "allowed".
			get
			{
				bool value;
				if (TryGetValue<bool>("IsFindCavityAllowed", out value))
				{
					return value;
				}
				return null;
			}
		}

		#endregion

		#endregion

		#region Types

		/// <summary>
		/// Possible enum values of GSTmVAP.BeltState
		/// </summary>
		public enum BeltStateOptions
		{
			/// <summary>
			/// Unknwon
			/// </summary>
			Unknown = 0,
			/// <summary>
			/// OK
			/// </summary>
			OK = 1,
			/// <summary>
			/// Warning
			/// </summary>
			Warning = 2,
			/// <summary>
			/// Error
			/// </summary>
			Error = 3,
		}

		/// <summary>
		/// Possible enum values of GSTmVAP.DeviceError
		/// </summary>
		public enum DeviceErrorOptions
		{
			/// <summary>
			/// none
			/// </summary>
			None = 0,
			/// <summary>
			/// PLL not locked
			/// </summary>
			PllNotLocked = 1,
			/// <summary>
			/// computing time limit
			/// </summary>
			ComputingTime = 2,
			/// <summary>
			/// I2T motor or drive
			/// </summary>
			I2tLimitMotorOrDrive = 3,
			/// <summary>
			/// current limit motor or drive
			/// </summary>
			CurrentLimitMotorOrDrive = 4,
			/// <summary>
			/// bridge voltage out of range
			/// </summary>
			BridgeVoltageOutOfRange = 5,
			/// <summary>
			/// Bridge over current limit
			/// </summary>
			BridgeOverCurrentLimit = 6,
			/// <summary>
			/// over current or mid output voltage error
			/// </summary>
			OverCurrentOrMidVoltageError = 6,
			/// <summary>
			/// temperature limit
			/// </summary>
			TemperatureLimit = 7,
			/// <summary>
			/// 24V voltage error
			/// </summary>
			VoltageOutOfRange = 8,
			/// <summary>
			/// external error
			/// </summary>
			ExternalError = 9,
			/// <summary>
			/// reset because on valid firmware code version found
			/// </summary>
			NoValidTamaCodeAvailable = 10,
			/// <summary>
			/// invalid persistent parameters
			/// </summary>
			InvalidPersistentParameters = 11,
			/// <summary>
			/// TAMA out of memory
			/// </summary>
			TamaOutOfMemory = 12,
			/// <summary>
			/// TAMA divison by zero
			/// </summary>
			TamaDivisionByZero = 13,
			/// <summary>
			/// TAMA null reference
			/// </summary>
			TamaNullReference = 14,
			/// <summary>
			/// TAMA index out of range
			/// </summary>
			TamaIndexOutOfRange = 15,
			/// <summary>
			/// TAMA corrupted state
			/// </summary>
			TamaCorruptedState = 16,
			/// <summary>
			/// the monitor is not running
			/// </summary>
			MonitorIsNotRunning = 17,
			/// <summary>
			/// invalid EEPROM data
			/// </summary>
			InvalidEepromData = 18,
			/// <summary>
			/// EEPROM write operation failed
			/// </summary>
			EepromWriteOperationFailed = 19,
			/// <summary>
			/// safe torque off input active warning
			/// </summary>
			SafeTorqueOffActiveWarning = 20,
			/// <summary>
			/// safe torque off inconsistent inputs
			/// </summary>
			SafeTorqueOffInconsistent = 21,
			/// <summary>
			/// safe torque off startup test failure
			/// </summary>
			SafeTorqueOffStartupTestFailure = 22,
			/// <summary>
			/// safe torque off pulse test failure
			/// </summary>
			SafeTorqueOffPulseTestFailure = 23,
			/// <summary>
			/// safe torque off temperature limit exceeded
			/// </summary>
			SafeTorqueOffTemperatureLimit = 24,
			/// <summary>
			/// Phase short circuit
			/// </summary>
			PhaseShort = 25,
			/// <summary>
			/// Mid output voltage out of range
			/// </summary>
			MidVoltageOutOfRange = 26,
			/// <summary>
			/// PowerLinesNotOk
			/// </summary>
			PowerLinesNotOk = 27,
			/// <summary>
			/// Power electronics half bridge defect
			/// </summary>
			HalfbridgeDefect = 128,
			/// <summary>
			/// temp sensor defect
			/// </summary>
			TempSensDefect = 129,
			/// <summary>
			/// heater torch defect
			/// </summary>
			HeaterCartridgeDefect = 130,
			/// <summary>
			/// drive belt error
			/// </summary>
			DriveBeltError = 131,
			/// <summary>
			/// step motor temperature error
			/// </summary>
			StepperIcTempLimit = 132,
		}

		/// <summary>
		/// Possible enum values of GSTmVAP.DeviceState
		/// </summary>
		public enum DeviceStateOptions
		{
			/// <summary>
			/// device is in startup
			/// </summary>
			StartUp = -1,
			/// <summary>
			/// device is not ready to switch on
			/// </summary>
			NotReadyToSwitchOn = 0,
			/// <summary>
			/// device is ready to switch on
			/// </summary>
			ReadyToSwitchOn = 1,
			/// <summary>
			/// device is operational
			/// </summary>
			Operational = 2,
			/// <summary>
			/// device has fault reaction active
			/// </summary>
			FaultReactionActive = 3,
			/// <summary>
			/// device has pending fault
			/// </summary>
			FaultPending = 4,
		}
		#endregion
	}
}
