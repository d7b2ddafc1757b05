using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// ModuleType: TrayCoolerDescription
    /// A cooler is a tray holder which can passively condition the tray container.
    /// </summary>
    /// <remarks>generated at 04.11.2016 12:00:07 (UTC)</remarks>
    [DriverModelObject(DriverModelObjectType.Module, "TrayCoolerDescription")]
	public class TrayCooler : DynamicModule, I3SlotTrayHolder, ITemperatureControl
	{
		internal TrayCooler() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "TrayCoolerDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(TrayCooler).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		#region Implement ITemperatureControl

		/// <summary>
		/// Maximum allowed temperature for this instance.
		/// </summary>
		public Quantity MaxTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"MaxTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Minimum allowed temperature for this instance.
		/// </summary>
		public Quantity MinTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"MinTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Standby temperature of this instance.
		/// </summary>
		public Quantity StandbyTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"StandbyTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Sets the operation temperature of this instance.
		/// </summary>
		public Quantity TemperatureSetpoint { get { Quantity value; if (this.TryGetValue<Quantity>(@"TemperatureSetpoint", out value)) return value; return null; } }

		/// <summary>
		/// Specifies whether you want the control to be gradually regulated or not during standby.
		/// </summary>
		public bool? StandbyTempControl { get { bool value; if (this.TryGetValue<bool>(@"StandbyTempControl", out value)) return value; return null; } }

		/// <summary>
		/// Currently measured temperature of this instance.
		/// </summary>
		public Quantity ActualTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"ActualTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Used in monitoring of the cooler. The normal value is 0, the event 'CoolerDeviceStateMissmatch' monitors deviations from this value in the 'DeviceState' variable.
		/// </summary>
		public int? DeviceWriteMapId { get { int value; if (this.TryGetValue<int>(@"DeviceWriteMapId", out value)) return value; return null; } }

		/// <summary>
		/// Retrieve the device state enum
		/// </summary>
		public DeviceErrorOptions DeviceError_Enum => (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions),this.DeviceError.ToString());

		/// <summary>
		/// Current error of the cooler as bitmap. If a bit is set (value = 1), the name of the bit gives information about the error that occured.
		/// </summary>
		public int? DeviceError { get { int value; if (this.TryGetValue<int>(@"DeviceError", out value)) return value; return null; } }

		/// <summary>
		/// Retrieve the device state enum
		/// </summary>
		public DeviceStateOptions DeviceState_Enum => (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions),this.DeviceState.ToString());

		/// <summary>
		/// Device state of the cooler. Shows in which state the cooler is.
		/// </summary>
		public int? DeviceState { get { int value; if (this.TryGetValue<int>(@"DeviceState", out value)) return value; return null; } }

		#endregion

		#region Implement I3SlotTrayHolder

		/// <summary>
		/// Number of slots for this tray holder - currently unused.
		/// </summary>
		public int? SlotCount { get { int value; if (this.TryGetValue<int>(@"SlotCount", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 1.
		/// </summary>
		public string Slot1Config { get { string value; if (this.TryGetValue<string>(@"Slot1Config", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 2.
		/// </summary>
		public string Slot2Config { get { string value; if (this.TryGetValue<string>(@"Slot2Config", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 3.
		/// </summary>
		public string Slot3Config { get { string value; if (this.TryGetValue<string>(@"Slot3Config", out value)) return value; return null; } }

		#endregion

		#region Implement TemperatureControlEvent

		/// <summary>
		/// Shows the output current of the voltage controller.
		/// </summary>
		public Quantity ActualCurrent { get { Quantity value; if (this.TryGetValue<Quantity>(@"ActualCurrent", out value)) return value; return null; } }

		/// <summary>
		/// Current temperature of the (heat generating) peltier elements measured by the temperature sensor on the peltier elements.
		/// </summary>
		public Quantity PeltierTemperature { get { Quantity value; if (this.TryGetValue<Quantity>(@"PeltierTemperature", out value)) return value; return null; } }

		/// <summary>
		/// Setpoint of the fan to be used in addition to the pure passiv cooling method.
		/// </summary>
		public Quantity FanSetpoint { get { Quantity value; if (this.TryGetValue<Quantity>(@"FanSetpoint", out value)) return value; return null; } }

		/// <summary>
		/// Shows the actual fan speed of the fan.
		/// </summary>
		public Quantity ActualFanSpeed { get { Quantity value; if (this.TryGetValue<Quantity>(@"ActualFanSpeed", out value)) return value; return null; } }

		/// <summary>
		/// Shows the actual voltage supplied to the fan.
		/// </summary>
		public Quantity ActualFanVoltage { get { Quantity value; if (this.TryGetValue<Quantity>(@"ActualFanVoltage", out value)) return value; return null; } }

		/// <summary>
		/// Calibration of the temperature sensor.
		/// </summary>
		public Quantity CalibrationTemperature1 { get { Quantity value; if (this.TryGetValue<Quantity>(@"CalibrationTemperature1", out value)) return value; return null; } }

		/// <summary>
		/// Calibration of the temperature sensor.
		/// </summary>
		public Quantity CalibrationTemperature2 { get { Quantity value; if (this.TryGetValue<Quantity>(@"CalibrationTemperature2", out value)) return value; return null; } }

		/// <summary>
		/// Use this parameter for calibration of the temperature sensor offset. Positive values result in an increment of the current temperature display and vice versa. The maximum and minimum of this parameters are limited by the corresponding temperature controller’s parameters.
		/// </summary>
		public Quantity TemperatureSensorOffset { get { Quantity value; if (this.TryGetValue<Quantity>(@"TemperatureSensorOffset", out value)) return value; return null; } }

		/// <summary>
		/// Calibration of the temperature sensor gain.
		/// </summary>
		public double? TemperatureSensorGain { get { double value; if (this.TryGetValue<double>(@"TemperatureSensorGain", out value)) return value; return null; } }

		#endregion
	
        #region enum DeviceError

        /// <summary>
        /// Enumerator for definition of enum: DeviceError
        /// </summary>
        public enum DeviceErrorOptions
	    {

		    /// <summary>
		    /// No errors currently are detected.
		    /// </summary>
		    None = 0,

		    /// <summary>
		    /// Motor start is not possible because the system clock is not correctly set up ("PLL not locked"). Check the hardware.
		    /// </summary>
		    PllNotLocked = 1,

		    /// <summary>
		    /// Time calculations are not possible because the CPU clock for time counting is not set up correctly ("computing time error"). Check the hardware.
		    /// </summary>
		    ComputingTime = 2,

		    /// <summary>
		    /// i2t-motor or output stage protection has detected that current exceeds defined i2t peak current for too long.
		    /// </summary>
		    I2tLimitMotorOrDrive = 3,

		    /// <summary>
		    /// Peak current time (< 100 ms) of the motor or the output stage has been exceeded.
		    /// </summary>
		    CurrentLimitMotorOrDrive = 4,

		    /// <summary>
		    /// Bridge voltage is out of range. Check the hardware.
		    /// </summary>
		    BridgeVoltageOutOfRange = 5,

		    /// <summary>
		    /// Short-circuit of motor winding or output stage, or an overcurrent is present in the middle voltage. The heater may need to be replaced.
		    /// </summary>
		    BridgeOverCurrentLimit = 6,

		    /// <summary>
		    /// Overcurrent in output stage has been detected or an error in the middle voltage generation has been detected (measured middle voltage > +-30 V).
		    /// </summary>
		    OverCurrentOrMidVoltageError = 6,

		    /// <summary>
		    /// Temperature within the driver is out of range. The driver has to cool down.
		    /// </summary>
		    TemperatureLimit = 7,

		    /// <summary>
		    /// Voltage drop out or overvoltage. Check the hardware.
		    /// </summary>
		    VoltageOutOfRange = 8,

		    /// <summary>
		    /// External error detected, a reset is required. A blocked fan or blocked Peltiers may have caused this error.
		    /// </summary>
		    ExternalError = 9,

		    /// <summary>
		    /// Device is not ready for operation because the setup file is not valid. Download a valid setup file or create a new one.
		    /// </summary>
		    NoValidTamaCodeAvailable = 10,

		    /// <summary>
		    /// EEPROM data is corrupted, device has changed to non-persistent mode (default settings).
		    /// </summary>
		    InvalidPersistentParameters = 11,

		    /// <summary>
		    /// There are too many TAMA elements for hardware.
		    /// </summary>
		    TamaOutOfMemory = 12,

		    /// <summary>
		    /// TAMA element process: division by zero.
		    /// </summary>
		    TamaDivisionByZero = 13,

		    /// <summary>
		    /// TAMA element process: null reference.
		    /// </summary>
		    TamaNullReference = 14,

		    /// <summary>
		    /// TAMA element process: index out of range.
		    /// </summary>
		    TamaIndexOutOfRange = 15,

		    /// <summary>
		    /// TAMA element process: corrupted state.
		    /// </summary>
		    TamaCorruptedState = 16,

		    /// <summary>
		    /// Monitor task is not running.
		    /// </summary>
		    MonitorIsNotRunning = 17,

		    /// <summary>
		    /// EEPROM does not contain valid settings (checksum error).
		    /// </summary>
		    InvalidEepromData = 18,

		    /// <summary>
		    /// Although there are some attempts, the data cannot be written into EEPROM or there are some problems with the EEPROM self-test. Try to switch off and on again.
		    /// </summary>
		    EepromWriteOperationFailed = 19,

		    /// <summary>
		    /// The following reasons may cause this warning:
		    /// - STO A and B are inactive.
		    /// - The device is in CONTROLLER mode.
		    /// - The relay output has detected an error.
		    /// 
		    /// Note:
		    /// If this warning is obtained without correct cause, the relay output could be defect.
		    /// </summary>
		    SafeTorqueOffActiveWarning = 20,

		    /// <summary>
		    /// Inconsistent input signals have been detected for 99s. Check the setup and the Safe Torque Off electrical installation.
		    /// </summary>
		    SafeTorqueOffInconsistent = 21,

		    /// <summary>
		    /// Safe Torque Off input signals STO_A and STO_B are switched on with the relay output being disabled. Check the electrical installation. Check the legitimacy of using setup at the safe torque off function specification.
		    /// </summary>
		    SafeTorqueOffStartupTestFailure = 22,

		    /// <summary>
		    /// Safe Torque Off input signals do not switch off the relay output when the test pulse is issued. Check the electrical installation.
		    /// </summary>
		    SafeTorqueOffPulseTestFailure = 23,

		    /// <summary>
		    /// Triggering of Safe Torque Off relay output by device internal temperature sensor.
		    /// The device is too warm, cool it down.
		    /// </summary>
		    SafeTorqueOffTemperatureLimit = 24,

		    /// <summary>
		    /// Zero impedance has been detected between two user's output cables. Check the installation.
		    /// </summary>
		    PhaseShort = 25,

		    /// <summary>
		    /// Error on middle voltage sensor detected. The average middle voltage (+/- 0,3V) is out of expected range (+/- 30V). Check the installation.
		    /// Restart the device.
		    /// </summary>
		    MidVoltageOutOfRange = 26,

		    /// <summary>
		    /// Probably an undervoltage on the internal 1,25V power line has been detected. The internal value of that DC voltage is lower than 1,1V for 500ms. A possible cause could be that the supply connector has low contact quality with the power supplying cable or the cable is not able to sink the required current. A possible countermeasure could be to try another connector or cable type. Shutting down and restarting the device might release the error, though the device requires service in any way.
		    /// Another possible cause could be that the internal software "crashed" so the device got locked without any source of 1,25V.
		    /// </summary>
		    PowerLinesNotOk = 27,

		    /// <summary>
		    /// OFF-detection is detecting zero impedance in the halfbridge driver. 
		    /// Note, this error is not used anymore.
		    /// </summary>
		    HalfbridgeDefect = 128,

		    /// <summary>
		    /// In idle-state the impedance of halfbridge lies out of range - halfbridge damaged?
		    /// </summary>
		    ImpedanceHBOutOfRange = 129,

		    /// <summary>
		    /// OFF-detection is detecting zero impedance in the external halfbridge driver.
		    /// </summary>
		    ExternalHalfbridgeDefect = 130,

		    /// <summary>
		    /// The target voltage DU_U5 of output voltage divider circuit is out of valid interval - LDO 5,0V defect? Level: e.g. Synchronisation error, hardware error
		    /// </summary>
		    P5V0VoltageOutOfRange = 131,

		    /// <summary>
		    /// The target voltage DU_P10V6 of the output voltage divider circuit for hardware error detection is out of valid interval - LDO 10,6V defect?
		    /// </summary>
		    P10V0VoltageOutOfRange = 132,

		    /// <summary>
		    /// Peltier halfbridge 1 load impedance is out of the valid interval - Peltier1 defect? Detected during activation / de-activation.
		    /// </summary>
		    PeltierHalfbridge1Defect = 133,

		    /// <summary>
		    /// Peltier halfbridge 2 load impedance is out of the valid interval - Peltier2 defect?.
		    /// </summary>
		    PeltierHalfbridge2Defect = 134,

		    /// <summary>
		    /// The Peltier halfbridge current limit value has been exceeded - Peltier defect?.
		    /// </summary>
		    PeltierHalfbridgeCurrentLimitExceeded = 135,

		    /// <summary>
		    /// Fan 1 /2 load impedance is out of the valid interval - fan defect?.
		    /// </summary>
		    Fan_1_2_Defect = 136,

		    /// <summary>
		    /// Fan 3 load impedance is out of the valid interval - fan defect?.
		    /// </summary>
		    Fan_3_Defect = 137,

		    /// <summary>
		    /// Fan 1/2 current limit value exceeded - fan blocked?.
		    /// </summary>
		    Fan_1_2_CurrentLimitExceeded = 138,

		    /// <summary>
		    /// Fan 3 current limit value exceeded - fan blocked?.
		    /// </summary>
		    Fan3CurrentLimitExceeded = 139,

		    /// <summary>
		    /// Heater/evaporator load impedance is out of valid interval - heater/evaporator defect?.
		    /// </summary>
		    HeaterEvaporatorDefect = 140,

		    /// <summary>
		    /// Heater/evaporator impedance is out of valid interval - heater/evaporator defect?.
		    /// </summary>
		    ImpedanceHeaterEvaporatorOutOfRange = 141,

		    /// <summary>
		    /// Heater/evaporator current limit value exceeded - heater/evaporator blocked?.
		    /// </summary>
		    HeaterEvaporatorCurrentLimitExceeded = 142,

		    /// <summary>
		    /// Temperature measured on temperature sensor 1 (Peltier) is out of valid interval - Peltier sensor defect?..
		    /// </summary>
		    TempSens1Defect = 143,

		    /// <summary>
		    /// Temperature measured on temperature sensor 2 (holder) is out of valid interval - holder sensor defect?.
		    /// </summary>
		    TempSens2Defect = 144,

		    /// <summary>
		    /// Temperature measured on temperature sensor 2 (holder) is out of valid interval - holder sensor defect?.
		    /// </summary>
		    TempSens3Defect = 145,

		    /// <summary>
		    /// The fan 1 revolutions per miniute are out of valid interval (blocking or failed fan?).
		    /// </summary>
		    Fan1_RpmOutOfRange = 146,

		    /// <summary>
		    /// The fan 2 revolutions per miniute are out of valid interval (blocking or failed fan?).
		    /// </summary>
		    Fan2_RpmOutOfRange = 147,

		    /// <summary>
		    /// The fan 3 revolutions per miniute are out of valid interval (blocking or failed fan?). 
		    /// </summary>
		    Fan3_RpmOutOfRange = 148,

		    /// <summary>
		    /// The I2t value (energy) exceeds the defined threshold - Peltier defect?
		    /// </summary>
		    I2t_ValueOutOfRange = 149,

		    /// <summary>
		    /// Slope of transfer function is to low - Peltier defect?.
		    /// </summary>
		    TemperatureSlopeToLow = 150,

		    /// <summary>
		    /// PID output for controller saturated - Peltier defect? Level: e.g. Adjustment error, load change.
		    /// </summary>
		    VoltageControlerOutputOutOfRange = 151,

		    /// <summary>
		    /// Start-up: heater is not present or improperly connected - heater defect?.
		    /// </summary>
		    HeaterNotPresent = 152,

		    /// <summary>
		    /// (UHeater/UBridge) ratio value check failed - Peltier defect? / wrong setup? / supply voltage to low? Message is observed if application has to be ended with defined state because of protection reason or because of ending regular application.
		    /// </summary>
		    VoltageRatioOutOfRange = 153,

		    /// <summary>
		    /// External power supply over current detected (USB Power).
		    /// </summary>
		    ExternalPowerSupplyOverCurrent = 154,

	    }
        #endregion

        #region enum DeviceState

        /// <summary>
        /// Enumerator for definition of enum: DeviceState
        /// </summary>
        public enum DeviceStateOptions
	    {

		    /// <summary>
		    /// Device is booting up.
		    /// </summary>
		    StartUp = -1,

		    /// <summary>
		    /// Switching off the device is only safe in this state!
		    /// </summary>
		    NotReadyToSwitchOn = 0,

		    /// <summary>
		    /// Device is ready.
		    /// </summary>
		    ReadyToSwitchOn = 1,

		    /// <summary>
		    /// Normal operation state (motor or controller are in operative state).
		    /// </summary>
		    Operational = 2,

		    /// <summary>
		    /// An error occurred, the corresponding error reaction is active. The drive remains active within this state, no update of the executed process data setpoints (ControlWord bit 4 changes 0->1). Warning: Clear DeviceState with Command "StateShutDown", before an update of the executed process data setpoints (ControlWord bit 4 changes 0->1).
		    /// Warning: If this state is left by an error condition suddenly switching to PA\_StateShutDown state is not allowed.
		    /// (e.g. STO active leaves this state with a transition to PA\_StateShutDown, this transition must be done at first -> may result in heater shutdown.)
		    /// </summary>
		    FaultReactionActive = 3,

		    /// <summary>
		    /// Same as fault reaction active state.
		    /// The only difference is if, e.g., an bit in [DeviceError_Bitmap] was set by an error condition which has ended in the meantime, the motor shutdown, initiated by the error will be realized in this state. The cause of error is still visible in [DeviceError_Bitmap] , but the motor is already stopped due to error reaction.
		    /// </summary>
		    FaultPending = 4,

		}
        #endregion

    }
}
