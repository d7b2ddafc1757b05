using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Tag object, represents an installed <code>HeatModule</code> 
	/// and holds different kinds of informations / parameters.
	/// <para>
	/// For further information about <see cref="ICapability">Capabilities</see>,
	/// see the corresponding provider's documentation.
	/// </para>
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "HeatModuleDescription")]
	public class HeatModule:
		DynamicModule,
		ITemperatureControl,
		IModule,
		IModuleReference,
		ICapability
	{
		/// <summary>
		/// Internal, so instances are only created inside this assembly.
		/// </summary>
		internal HeatModule()
		{

		}
		/// <summary>
		/// Tag name.
		/// </summary>
		public static string TypeName { get { return "HeatModuleDescription"; } }

		/// <summary>
		/// Index 0 needs the attribute to be declared directly on this class, because inherit is
		/// false. Without it the getter throws.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(HeatModule).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Max heat temperature (°C). 
		/// </summary>
		public Entities.Quantity MaxTemperature
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Returned as stored in the model. Nothing here checks it against MinTemperature.
				if (TryGetValue("MaxTemperature", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Min heat temperature (°C). 
		/// </summary>
		public Entities.Quantity MinTemperature
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue("MinTemperature", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Standby heat temperature (°C). 
		/// </summary>
		public Entities.Quantity StandbyTemperature
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue("StandbyTemperature", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Temperature setpoint (°C).  Target temperature. Range: 20.0 .. 60.0
		/// </summary>
		public Entities.Quantity TemperatureSetpoint
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// The documented range of 20.0 to 60.0 is not enforced here, so the value comes
				// back exactly as the model holds it.
				if (TryGetValue("TemperatureSetpoint", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Use Standby temperature control. True, false or null. 
		/// Standby temperature control for the incubator function. 
		/// Setting this attribute to TRUE would enable the temperature controller to drive the temperature to the Standby temperature set point. 
		/// When this attribute is set to FALSE the temperature controller would bring down the temperature to ambient temperature. 
		/// Because there is no active cooling this process could take very long 
		/// depending upon the environmental conditions.
		/// </summary>
		public bool? StandbyTempControl
		{
			get
			{
				bool _value;
				// Null means the setting is not configured, which is different from FALSE.
				if (TryGetValue("StandbyTempControl", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Actual value from device (°C) 
		/// </summary>
		public Entities.Quantity ActualTemperature
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Null means the model has no reading yet. It does not mean zero degrees.
				if (TryGetValue("ActualTemperature", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Identification of the WriteMap this tag objects uses
		/// </summary>
		public int? DeviceWriteMapId
		{
			get
			{
				int _value;
				// Null means the model holds no write map id for this module.
				if (TryGetValue("DeviceWriteMapId", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// This enumeration represents the possible errors while communication with the <code>module</code> object.
		/// You may access the value either directly by the <code>code</code> or via the corresponding<code>enumerator</code> of the underlying <see cref="DeviceError_Enum"/> object.
		/// </summary>
		public enum DeviceErrorOptions
		{
			///<summary> 
			/// No fault
			/// <para>
			/// Interpretation: none
			/// </para>
			///</summary>
			None = 0,
			///<summary> 
			/// The phase locked loop is not locked.
			///</summary>
			PllNotLocked = 1,
			///<summary> 
			/// Computing time is not sufficient.
			///</summary>
			ComputingTime = 2,
			///<summary> 
			/// i2t fault
			/// <para>
			/// Interpretation: output current or power too high over too long time, due to: mechanical overload, wrong choice, parameter sets wrong, HW fault
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			I2tLimitMotorOrDrive = 3,
			///<summary> 
			/// Current limit motor is overloaded
			/// <para>
			/// Interpretation: element sensor faulty, bridge fault, software fault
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
			/// Interpretation: to high output current due to: mechanical overload, parameter sets wrong, element sensor faulty
			/// Reaction: switch off output stages
			/// Recovery: new controller enable
			/// </para>
			///</summary>
			BridgeOverCurrentLimit = 6,
			///<summary> 
			/// Overcurrent in output stages
			/// <para>
			/// Interpretation: too high output current 
			/// due to mechanical overload, parameter sets wrong, element sensor faulty
			/// or out of mid voltage range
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
			/// Reaction: switch off output stages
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
			/// Interpretation: The STO internally switched off at one bridge. There has no request to switch off an STO input. Due to a phase short or too high element speed (eg. high ramps) the STO input was switched off.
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
			/// temp sensor defect
			/// <para>
			/// Interpretation: Heater_current
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			TempSensDefect = 129,
			///<summary> 
			/// heater cartridge defect
			/// <para>
			/// Interpretation: low current 2 cycles
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			HeaterCartridgeDefect = 130,
			///<summary> 
			/// drive belt defect
			/// <para>
			/// Interpretation: speed and current was no feed back
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			DriveBeltError = 131,
			///<summary> 
			/// stepper ic temperature limit
			/// <para>
			/// Interpretation: stepper ic temperature limit
			/// Reaction: switch off output stages, block allocation
			/// Recovery: device restart, after new allocaction new controller enable
			/// </para>
			///</summary>
			StepperIcTempLimit = 132

		}

		/// <summary>
		/// This enumeration represents the possible device states of the <code>module</code> object.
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
				// Codes outside the enum, such as 200, parse to an undefined value without
				// throwing. When DeviceError is absent, the parse throws. Code 6 carries two
				// names, so printing the result shows only one of them.
				return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
			}
		}

		/// <summary>
		/// This property provides error codes of the <code>module</code>. 
		/// A source error code can be mapped to a corresponding <see cref="DeviceErrorOptions">enumerator:</see>
		/// </summary>
		public int? DeviceError
		{
			get
			{
				int _value;
				// Kept as a raw int so that codes with no enumerator remain visible to callers.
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
				// "-1" parses to StartUp. A missing DeviceState makes this getter throw.
				return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
			}
		}

		/// <summary>
		/// This propertie provides the states of a <code>module</code>
		/// An source state code can be mapped to a corresponding <see cref="DeviceStateOptions">enumerator:</see>
		/// </summary>
		public int? DeviceState
		{
			get
			{
				int _value;
				// Null means no state is held, which is different from NotReadyToSwitchOn (code
				// 0).
				if (TryGetValue("DeviceState", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represent maximum device current.
		/// The value is stored in EEPROM of the device.
		/// NOTE: On LiHa devices, the property stores the given value in device locally.
		/// The changes cannot be committed to EEPROM
		///  </summary>
		public Entities.Quantity CurrentLimit
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Returned as held in the model. This getter never writes the value to the device.
				if (TryGetValue("CurrentLimit", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represents maximum acceleration.
		/// The value is stored in EEPROM of the device.
		/// NOTE: On LiHa devices, the property stores the given value in device locally.
		/// The changes cannot be committed to EEPROM
		/// </summary>
		public Entities.Quantity MaximumSlope
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue("MaximumSlope", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represents 
		/// P gain when using positioning with stop otherwise 
		/// Position controller P gain.
		/// This value is normed between 100...1000
		/// </summary>
		public double? PIDGain
		{
			get
			{
				double _value;
				// The stated range of 100 to 1000 is not checked here.
				if (TryGetValue("PIDGain", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		
		/// <summary>
		/// Given value represents 
		/// I time constant when using positioning with stop
		/// otherwise Position controller I time constant.
		/// This value is normed between 24...125
		/// </summary>
		public double? PIDITimeConst
		{
			get
			{
				double _value;
				// The stated range of 24 to 125 is not checked here.
				if (TryGetValue("PIDITimeConst", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represents 
		/// D time constant when using positioning with stop
		/// otherwise Position controller D time constant.
		/// This value is normed between 24...125  
		/// </summary>
		public double? PIDDTimeConst
		{
			get
			{
				double _value;
				// The stated range of 24 to 125 is not checked here.
				if (TryGetValue("PIDDTimeConst", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represents 
		/// D filter time constant when using positioning with stop
		/// otherwise Position controller D filter time constant.
		/// This value is normed between 0...24
		/// </summary>
		public double? PIDDFilterTimeConst
		{
			get
			{
				double _value;
				// The stated range of 0 to 24 is not checked here.
				if (TryGetValue("PIDDFilterTimeConst", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represent temperature error limit of the control loop.
		/// Default value: 100 C
		/// Range [0.10 C - 100.00 C]
		/// </summary>
		public Entities.Quantity TemperatureErrorLimit
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// The default of 100 C is not applied here. A missing value yields null.
				if (TryGetValue("TemperatureErrorLimit", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represent integrator output limit of the control loop.
		/// Default value: 100 %
		/// Range [0.10 % - 100.00 %]
		/// </summary>
		public Entities.Quantity IntegratorOutputLimit
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// The default of 100 % is not applied here. A missing value yields null.
				if (TryGetValue("IntegratorOutputLimit", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Given value represent output limit of the control loop.
		/// Default value: 100 C
		/// Range [0.10 C - 100.00 C]
		/// </summary>
		public Entities.Quantity OutputLimit
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// The default of 100 C is not applied here. A missing value yields null.
				if (TryGetValue("OutputLimit", out _value))
				{
					return _value;
				}
				return null;
			}
		}

	}
}
