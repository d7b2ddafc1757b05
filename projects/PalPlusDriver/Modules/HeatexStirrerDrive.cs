using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Tag object, represents an installed <code>HeatexStirrerDrive</code> within a projected system
	/// and holds different kinds of informations / parameters / States like
	/// • error codes
	/// • calibration state
	/// • Homed state
	/// • gear parameters
	/// • actual position
	/// <para>
	/// For further information about <see cref="ICapability">Capabilities</see>,
	/// see the corresponding provider's documentation.
	/// </para>
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "HeatexStirrerDriveDescription")]
	internal class HeatexStirrerDrive:
		DynamicModule
	{
		/// <summary>
		/// Internal, so instances are only created inside this assembly.
		/// </summary>
		internal HeatexStirrerDrive()
		{

		}
		/// <summary>
		/// Tag name.
		/// </summary>
		public static string TypeName { get { return "HeatexStirrerDriveDescription"; } }

		/// <summary>
		/// Index 0 needs the attribute to be declared directly on this class, because inherit is
		/// false. Without it the getter throws.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(HeatexStirrerDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Identification of the WriteMap this tag objects uses
		/// </summary>
		public int? DeviceWriteMapId
		{
			get
			{
				int _value;
				// Null means the model holds no write map id for this object.
				if (TryGetValue("DeviceWriteMapId", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// This enumeration represents the possible errors while communication with the <code>HeatexStirrerDrive</code> object.
		/// You may access the value either directly by the <code>code</code> or via the corresponding<code>enumerator</code> of the underlying <see cref="DeviceError_Enum"/> object.
		/// </summary>
		public enum DeviceErrorOptions
		{
			///<summary> 
			/// No fault
			/// <para>
			/// Interpretation: none
			/// Reaction: none
			/// Recovery: none.
			/// </para>
			///</summary>
			None = 0,
			///<summary> 
			/// The phase locked loop is not locked.
			/// <para>
			/// Interpretation: due to cpu overload or hardware fault
			/// Reaction: block firmware, switch off output stages
			/// Recovery: service intervention.
			/// </para>
			///</summary>
			PllNotLocked = 1,
			///<summary> 
			/// Computing time is not sufficient.
			/// <para>
			/// Interpretation: due to cpu overload or hardware fault
			/// Reaction: block firmware, switch off output stages
			/// Recovery: service intervention.
			/// </para>
			///</summary>
			ComputingTime = 2,
			///<summary> 
			/// i2t fault
			/// <para>
			/// Interpretation: output current too high over too long time, due to: mechanical overload, wrong gripper choice, parameter sets wrong, HW fault
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			I2tLimitMotorOrDrive = 3,
			///<summary> 
			/// Current limit motor is overloaded
			/// <para>
			/// Interpretation: current sensor faulty, bridge fault, software fault
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			CurrentLimitMotorOrDrive = 4,
			///<summary> 
			/// Input voltage error
			/// <para>
			/// Interpretation: power supply with wrong voltage, voltage drop due to to many drives switched on, voltage sensor HW fault
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			BridgeVoltageOutOfRange = 5,
			///<summary> 
			/// Overcurrent in output stages
			/// <para>
			/// Interpretation: to high output current due to: mechanical overload, parameter sets wrong, current sensor faulty
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			BridgeOverCurrentLimit = 6,
			///<summary> 
			/// Overcurrent in output stages
			/// <para>
			/// Interpretation: to high output current due to: mechanical overload, parameter sets wrong, current sensor faulty
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			OverCurrentOrMidVoltageError = 6,
			///<summary> 
			/// Temperature limit
			/// <para>
			/// Interpretation: temp sensor faulty, wrong part choice, room temp too high, exceeded duty cycle a end stage, exceeded motor i2t value
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			TemperatureLimit = 7,
			///<summary> 
			/// voltage error (overvoltage or undervoltage)
			/// <para>
			/// Interpretation: wrong voltage supplied, load switch over fault, voltage sensor fault
			/// Reaction: block firmware, switch off output stages
			/// Recovery: service intervention
			/// </para>
			///</summary>
			VoltageOutOfRange = 8,
			///<summary> 
			/// Error occurred elsewhere in the device.
			/// <para>
			/// Interpretation: an error has been detected in firmware/hardware and caused an emergency stop
			/// Reaction: deactivate control or block firmware
			/// Recovery: service intervention.
			/// </para>
			///</summary>
			ExternalError = 9,
			///<summary> 
			/// There is no Tama part in Flash. Possible reasons for this fault are: invalid program encountered, Firmware update went wrong.
			/// <para>
			/// Interpretation: cpu set into error loop
			/// Reaction: block firmware, switch off output stages
			/// Recovery: service intervention.
			/// </para>
			///</summary>
			NoValidTamaCodeAvailable = 10,
			///<summary> 
			/// The Eeprom contains not the expected values
			/// <para>
			/// Interpretation: due to faulty eeprom or first power up
			/// Reaction: block firmware, switch off output stages
			/// Recovery: service intervention.
			/// </para>
			///</summary>
			InvalidPersistentParameters = 11,
			///<summary> 
			/// Memory excess on RAMrelated areas
			/// <para>
			/// Interpretation: it is not possible to allocate the requested memory
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			TamaOutOfMemory = 12,
			///<summary> 
			/// DivideByZero exception
			/// <para>
			/// Interpretation: program error
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			TamaDivisionByZero = 13,
			///<summary> 
			/// NullReference exception
			/// <para>
			/// Interpretation: program error
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			TamaNullReference = 14,
			///<summary> 
			/// IndexOutOfRange exception
			/// <para>
			/// Interpretation: program error
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			TamaIndexOutOfRange = 15,
			///<summary> 
			/// The Tama interpreter has left its current state
			/// <para>
			/// Interpretation: e.g. if user writes to tama.exit_state
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			TamaCorruptedState = 16,
			///<summary> 
			/// The monitors are not available
			/// <para>
			/// Interpretation: possibly hardware defect
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			MonitorIsNotRunning = 17,
			///<summary> 
			/// 161 restart, if problem persits repair 161.
			/// <para>
			/// Interpretation: the contents on EEPROM is not at all valid or its checksum is incorrect (this error is activated on first power up and when the checksum is erroneous)
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			InvalidEepromData = 18,
			///<summary> 
			/// 161 restart, if problem persits repair 161.
			/// <para>
			/// Interpretation: the operations: Write and Erase have returned some errors
			/// Reaction: goto-161-ErrorState
			/// Recovery: 161 restart, if problem persits repair 161.
			/// </para>
			///</summary>
			EepromWriteOperationFailed = 19,
			///<summary> 
			/// Safe Torque Off (STO) is active. Remove the request signal from the STO digital input.
			/// <para>
			/// Interpretation: This is a warning that STO is active. No further STO internal monitoring acti vities will be done.
			/// Reaction: STO reset, DEVICE is controlled via KE signal
			/// Recovery: Switch off STO request signal
			/// </para>
			///</summary>
			SafeTorqueOffActiveWarning = 20,
			///<summary> 
			/// One of the internal pin value does not match the coherency demand.
			/// <para>
			/// Interpretation: the device has and internal fault and cannot operate for the time being. The device may be fixed after going through a power cycle.
			/// Reaction: STO reset; DEVICE activates Error state
			/// Recovery: Cycle the power. If the error persists replace the device.
			/// </para>
			///</summary>
			SafeTorqueOffInconsistent = 21,
			///<summary> 
			/// Both pins should be Inactive in T1 but at least one of them remains Active
			/// <para>
			/// Interpretation: The STO is opened at power-up or exiting hibernate mode.
			/// Reaction: STO reset; DEVICE activates Error state
			/// Recovery: Remove request on STO; Remove hardware fault.
			/// </para>
			///</summary>
			SafeTorqueOffStartupTestFailure = 22,
			///<summary> 
			/// At least one of the STO pins does not follow its static target value during the PulseTest
			/// <para>
			/// Interpretation: The STO internally switched off at one motor bridge. There has no request to switch off an STO input. Due to a motor phase short or too high motor speed (eg. high ramps) the STO input was switched off.
			/// Reaction: STO reset; DEVICE activates Error state
			/// Recovery: Remove request on STO; Remove hardware fault.
			/// </para>
			///</summary>
			SafeTorqueOffPulseTestFailure = 23,
			///<summary> 
			/// The power stages of the device are temporarily blocked because the state of the STO signals incapacitates the device.
			/// <para>
			/// Interpretation: One of the both STO inputs has been dis-connected.
			/// Reaction: STO reset; DEVICE activates Error state
			/// Recovery: Remove request on STO.
			/// </para>
			///</summary>
			SafeTorqueOffTemperatureLimit = 24,
			///<summary> 
			/// The power stages of the device are temporarily blocked because a phase is shorted.
			/// <para>
			/// Interpretation: There is a short to ground in one of the shunts of the device.
			/// Reaction: DEVICE activates Error state
			/// Recovery: Cycle the power. If the error persists while the external circuitry is properly wired replace the device.
			/// </para>
			///</summary>
			PhaseShort = 25,
			///<summary> 
			/// Mid voltage out of range
			/// <para>
			/// Interpretation: bridge voltage out of range
			/// Reaction: switch off output stages
			/// </para>
			///</summary>
			MidVoltageOutOfRange = 26,
			///<summary> 
			/// Power lines not ok
			/// <para>
			/// Interpretation: see error
			/// Reaction: switch off output stages
			/// </para>
			///</summary>
			PowerLinesNotOk = 27,
			///<summary> 
			/// Halfbridge defect
			/// <para>
			/// Interpretation: output stages defect, too high temperature, or hardware fault
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			HalfbridgeDefect = 128,
			///<summary> 
			/// Temperature sensor defect
			/// <para>
			/// Interpretation: Heater_current
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			TempSensDefect = 129,
			///<summary> 
			/// Heater cartridge defect
			/// <para>
			/// Interpretation: low current 2 cycles
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			HeaterCartridgeDefect = 130,
		}

		/// <summary>
		/// This enumeration represents the possible device states of the <code>HeatexStirrerDrive</code> object.
		/// You may access the value either directly by the <code>code</code> or via the corresponding<code>enumerator</code> of the underlying <see cref="DeviceState_Enum"/> object
		/// <para>
		/// The mapping of state-machines fused in this object is explained in the Class 3/Class 4 device specification` respectively.
		/// </para>
		/// </summary>
		public enum DeviceStateOptions
		{
			///<summary>
			/// Start up, always the state after power on
			/// </summary>
			StartUp = -1,
			///<summary>
			/// NotReadyToSwitchOn
			/// </summary>
			NotReadyToSwitchOn = 0,
			///<summary>
			/// ReadyToSwitchOn
			/// </summary>
			ReadyToSwitchOn = 1,
			///<summary>
			/// Operational, die=repid fuer den Anwender wichtigen Ablaufzustaende
			/// </summary>
			Operational = 2,
			///<summary>
			/// FaultReactionActive
			/// </summary>
			FaultReactionActive = 3,
			///<summary>
			/// FaultPending
			/// </summary>
			FaultPending = 4
		}

		/// <summary>
		/// This property provides getter access to the selected <see cref="DeviceErrorOptions">DeviceError values</see>
		/// </summary>
		public DeviceErrorOptions DeviceError_Enum
		{
		 	get
		 	{
				// The nullable code is turned into text and parsed. Codes that are not defined,
				// such as 50, come back as an undefined enum value and do not throw. When
				// DeviceError is absent, None is returned. BridgeOverCurrentLimit and
				// OverCurrentOrMidVoltageError share code 6, so both names compare equal to the
				// parsed value, and printing that value yields only one of the two names.
				return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.GetValueOrDefault().ToString());
			}
		 }

		/// <summary>
		/// This property provides error codes of the <code>HeatexStirrerDrive</code> 
		/// An source error code can be mapped to a corresponding <see cref="DeviceErrorOptions">enumerator:</see>
		/// </summary>
		public int? DeviceError
		{
			get
			{
				int _value;
				// The raw code is kept as an int so that device codes outside DeviceErrorOptions,
				// for example those between 28 and 127, still reach callers.
				if (TryGetValue("DeviceError", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// This property provides getter access to the selected <see cref="DeviceStateOptions">DeviceState values</see>.
		/// </summary>
		public DeviceStateOptions DeviceState_Enum
		{
		 	get
		 	{
				// Same conversion as DeviceError_Enum. StartUp is -1, so the text "-1" parses to
				// StartUp. A missing DeviceState makes the parse throw.
				return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
			}
		 }

		/// <summary>
		/// This propertie provides the states of a <code>HeatexStirrerDrive</code> 
		/// An source state code can be mapped to a corresponding <see cref="DeviceStateOptions">enumerator:</see>
		/// </summary>
		public int? DeviceState
		{
			get
			{
				int _value;
				// Null means the model holds no state. Callers must not treat it as
				// NotReadyToSwitchOn, whose code is 0.
				if (TryGetValue("DeviceState", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// At drives for stepper valves, the motor position needed to be linear
		/// (due to the taper cut needle and proportional ranged pressure sensor) as voltage [V].
		/// In linear mode, Dyn_red is set to 1.
		/// ATTENTION: in cl3, the motion must be divided by dyn_red! (factor 4 ... 35 normal gripper, 30-40 slip gripper, 10 air gripper)
		/// </summary>
		public Entities.Quantity DynRedFactor
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Null means no factor is configured. The value is returned as stored, and nothing
				// here applies any division by it.
				if (TryGetValue("DynRedFactor", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// True, when stirrer is calibrated
		/// </summary>
		public bool? IsCalibrated
		{
			get
			{
				bool _value;
				// Null means the calibration state is unknown, which is not the same as false.
				if (TryGetValue("IsCalibrated", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// True, when stirrer is homed
		/// </summary>
		public bool? IsHomed
		{
			get
			{
				bool _value;
				// Null means the homing state is unknown, which is not the same as false.
				if (TryGetValue("IsHomed", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Actual motor position
		/// </summary>
		public Entities.Quantity ActualPosition
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Returned exactly as stored in the model. No conversion factor is applied here.
				if (TryGetValue("ActualPosition", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// The gear transmission ratio is used to calculate motor turns and gripper stroke together with the lead spindle pitch (conversion factor).
		/// </summary>
		public double? GearTransmissionRatio
		{
			get
			{
				double _value;
				// Stored as a plain double with no unit. Null means it is not configured; the
				// value is not defaulted to 1.
				if (TryGetValue("GearTransmissionRatio", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// The gear transmission ratio is used to calculate motor turns and gripper length together with the lead spindle pitch (conversion factor).
		/// </summary>
		public double? LengthConversionFactor
		{
			get
			{
				double _value;
				// The raw factor only. None of the conversion factors in this class are combined
				// with one another here.
				if (TryGetValue("LengthConversionFactor", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// The gear transmission ratio is used to calculate motor turns and gripper length together with the lead spindle pitch (conversion factor).
		/// </summary>
		public double? VelocityConversionFactor
		{
			get
			{
				double _value;
				if (TryGetValue("VelocityConversionFactor", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// The gear transmission ratio is used to calculate motor turns and gripper length together with the lead spindle pitch (conversion factor).
		/// </summary>
		public double? AccelerationConversionFactor
		{
			get
			{
				double _value;
				if (TryGetValue("AccelerationConversionFactor", out _value))
				{
					return _value;
				}
				return null;
			}
		}

	}
}
