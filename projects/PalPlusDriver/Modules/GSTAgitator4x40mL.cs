using System;
using System.ComponentModel;

using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Generated proxy for "GSTAgitator4x40mLDescription".
    ///</summary>
    [DriverModelObject(DriverModelObjectType.Module, "GSTAgitator4x40mLDescription")]
    public class GSTAgitator4x40mL : DynamicModule, IAgitator 
    {
        #region class constructoren
        ///<summary>
        ///Generated class constructor.
        ///</summary>
        internal GSTAgitator4x40mL() 
        {
        }
        #endregion class constructoren

        #region TypeName

        /// <summary>
        ///Generated constant that represents the type name of the module.
        ///</summary>
        public static string TypeName
        {
            // This must equal the DriverModelObject attribute string on this class.
            get { return "GSTAgitator4x40mLDescription";}
        }
        #endregion
        #region secured dynamic implementation

        ///<summary>
        ///Returns the metadata of this class.
        ///</summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Reads only this class's own attribute, without inheritance. Index 0 holds because
            // the attribute is applied once.
            get { return (typeof(GSTAgitator4x40mL).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
        }
        #endregion

#region Macro Properties

        #region Static Local APC State
        /// <summary>
        /// Max Index.
        /// Opt. Max Index
        /// </summary>
        public Int32? MaxIndex
{
    get
    {
        Int32 value;
        // If the value is missing or of the wrong type, the result is null and not 0. The nullable
        // casts give both conditional branches one type.
        return (this.TryGetValue("MaxIndex", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Max Temperature.
        /// Opt. Max temperature
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxTemperature
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        // A missing value gives null. Callers must null-check before use.
        return (this.TryGetValue("MaxTemperature", out value)) ? value : null;
    }
}
        /// <summary>
        /// Min Temperature.
        /// Opt. Min temperature
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinTemperature
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        // Either temperature bound may be null on its own.
        return (this.TryGetValue("MinTemperature", out value)) ? value : null;
    }
}
        /// <summary>
        /// Standby temperature.
        /// Temperature in standby state.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        return (this.TryGetValue("StandbyTemperature", out value)) ? value : null;
    }
}
        /// <summary>
        /// Temperature Setpoint.
        /// Opt. Target temperature
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSetpoint
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        // Compare this with ActualTemperature to judge settling, once both are non-null.
        return (this.TryGetValue("TemperatureSetpoint", out value)) ? value : null;
    }
}
        /// <summary>
        /// Standby temperature control.
        /// Temperature is controlled in standby state (type <bool/>  determines if the function block is also allowed to heat or cool.)
        /// </summary>
        public Boolean? StandbyTempControl
{
    get
    {
        Boolean value;
        // Null means unknown and must not be read as false.
        return (this.TryGetValue("StandbyTempControl", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Actual Temperature.
        /// Opt. Current temperature
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualTemperature
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        return (this.TryGetValue("ActualTemperature", out value)) ? value : null;
    }
}
        #endregion

        #region Static Local Device State
        /// <summary>
        /// Device Write Map Id.
        /// Optional, -1 indicates no map available
        /// </summary>
        public Int32? DeviceWriteMapId
{
    get
    {
        Int32 value;
        // -1 means no write map and null means the value is absent. Keep these two cases distinct.
        return (this.TryGetValue("DeviceWriteMapId", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Under normal operating circumstances DriveError will be equal to zero. In introductory mode, some error codes could occur. Description for these codes can be found in the main menu of the system. There are also some predefined error codes which will be reported by the module. 	Value 128 = Half bridge defect, represents a short circuit between two power cables. Value 129 = Temp sens defect, temperature sensor defect. Value 130 = Heater cartridge defect, resistance of heater not in normal deviation range. Value 131 = Drive belt error, drive belt defective.
        /// Optional
        /// </summary>
        [DesignModeOnly]
        public GSTAgitator4x40mL.DeviceErrorOptions DeviceError_Enum { get { return (GSTAgitator4x40mL.DeviceErrorOptions)Enum.Parse(typeof(GSTAgitator4x40mL.DeviceErrorOptions), DeviceError.ToString()); } }
        public Int32? DeviceError
{
    get
    {
        Int32 value;
        // 0 means no error, and 128 to 132 are module defects such as 131 for the drive belt. Null
        // does not mean no error.
        return (this.TryGetValue("DeviceError", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Optional.  Defines the possible device states.
        /// </summary>
        [DesignModeOnly]
        public GSTAgitator4x40mL.DeviceStateOptions DeviceState_Enum { get { return (GSTAgitator4x40mL.DeviceStateOptions)Enum.Parse(typeof(GSTAgitator4x40mL.DeviceStateOptions), DeviceState.ToString()); } }
        public Int32? DeviceState
{
    get
    {
        Int32 value;
        // -1 is the start-up state, so it cannot serve as a "missing" marker; null fills that
        // role.
        return (this.TryGetValue("DeviceState", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Dyn Red Factor.
        /// Parameter Ramp Dynamic
        /// </summary>
        public Double? DynRedFactor
{
    get
    {
        Double value;
        return (this.TryGetValue("DynRedFactor", out value)) ? (Double?)value : (Double?)null;
    }
}
        /// <summary>
        /// Does the module contain a valid zero-position
        /// </summary>
        public Boolean? IsHomed
{
    get
    {
        Boolean value;
        // Check this before relying on ActualPosition.
        return (this.TryGetValue("IsHomed", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Actual Position.
        /// Current actual velocity.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualPosition
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        // The key read here is "ActualPosition", whatever the summary text says.
        return (this.TryGetValue("ActualPosition", out value)) ? value : null;
    }
}
        #endregion

        #region Static Local Hardware Configuration
        /// <summary>
        /// Calibration Temperature 1.
        /// Physical check only - this temperature is not set by PAL
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CalibrationTemperature1
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        return (this.TryGetValue("CalibrationTemperature1", out value)) ? value : null;
    }
}
        /// <summary>
        /// Calibration Temperature 2.
        /// Physical check only - this temperature is not set by PAL
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CalibrationTemperature2
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        return (this.TryGetValue("CalibrationTemperature2", out value)) ? value : null;
    }
}
        /// <summary>
        /// Temperature Sensor Offset.
        /// Constant  (result of the fit analysis
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSensorOffset
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        return (this.TryGetValue("TemperatureSensorOffset", out value)) ? value : null;
    }
}
        /// <summary>
        /// Temperature Sensor Gain.
        /// Constant  (result of the fit analysis
        /// </summary>
        public Double? TemperatureSensorGain
{
    get
    {
        Double value;
        // Apply this together with TemperatureSensorOffset, since both come from the same fit.
        return (this.TryGetValue("TemperatureSensorGain", out value)) ? (Double?)value : (Double?)null;
    }
}
        /// <summary>
        /// Gear Transmission Ratio.
        /// Transmission ratio stepper motor
        /// </summary>
        public Double? GearTransmissionRatio
{
    get
    {
        Double value;
        return (this.TryGetValue("GearTransmissionRatio", out value)) ? (Double?)value : (Double?)null;
    }
}
        /// <summary>
        /// Home spd.
        /// Home velocity
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity HomeSpd
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        return (this.TryGetValue("HomeSpd", out value)) ? value : null;
    }
}
        /// <summary>
        /// Length Conversion Factor.
        /// Pulse per microstep 
        /// ((motor.gearTransmissionRatio * motor.stepsPerUnit) / microsteppingResolution)
        /// </summary>
        public Double? LengthConversionFactor
{
    get
    {
        Double value;
        // For example, a gear ratio of 2 and 200 steps per unit with 16 microsteps gives (2 * 200)
        // / 16 = 25. The value is read as stored and is not computed here.
        return (this.TryGetValue("LengthConversionFactor", out value)) ? (Double?)value : (Double?)null;
    }
}
        /// <summary>
        /// Velocity Conversion Factor.
        /// Pulse per microstep 
        /// ((motor.gearTransmissionRatio * motor.stepsPerUnit) / microsteppingResolution)
        /// </summary>
        public Double? VelocityConversionFactor
{
    get
    {
        Double value;
        return (this.TryGetValue("VelocityConversionFactor", out value)) ? (Double?)value : (Double?)null;
    }
}
        /// <summary>
        /// Acceleration Conversion Factor.
        /// Pulse per microstep 
        /// ((motor.gearTransmissionRatio * motor.stepsPerUnit) / microsteppingResolution)
        /// </summary>
        public Double? AccelerationConversionFactor
{
    get
    {
        Double value;
        return (this.TryGetValue("AccelerationConversionFactor", out value)) ? (Double?)value : (Double?)null;
    }
}
        /// <summary>
        /// Position Count.
        /// Positions [0-defaultPositionCount] which are defined by position.*.misc
        /// </summary>
        public Int32? PositionCount
{
    get
    {
        Int32 value;
        // This class exposes Pos1 to Pos4 only. A larger count has no matching accessors here.
        return (this.TryGetValue("PositionCount", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        #endregion

        #region Static Local Hardware Peripherial
        /// <summary>
        /// Defines the possible drive belt states.
        /// </summary>
        [DesignModeOnly]
        public GSTAgitator4x40mL.BeltStateOptions BeltState_Enum { get { return (GSTAgitator4x40mL.BeltStateOptions)Enum.Parse(typeof(GSTAgitator4x40mL.BeltStateOptions), BeltState.ToString()); } }
        public Int32? BeltState
{
    get
    {
        Int32 value;
        // The raw value runs 0 to 3 as in BeltStateOptions. Null means it is absent.
        return (this.TryGetValue("BeltState", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Actual Belt Slip.
        /// Difference between target transport position and the output of the position encoder. Optional!
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualBeltSlip
{
    get
    {
        Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
        // The slip is optional, and null is expected without an encoder.
        return (this.TryGetValue("ActualBeltSlip", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos1-Vial Type.
        /// Hidden, will be composed with vial type
        /// </summary>
        [DesignModeOnly]
        public IModuleReference Pos1VialType
{
    get
    {
        IModuleReference value;
        // This is a module reference to the vial type and is null when none is set.
        return (this.TryGetValue("Pos1VialType", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos1-Reserved.
        /// Flag to reserved the position (see bit 31) of the config to reserve positions for virtual volatiles
        /// </summary>
        public Boolean? Pos1Reserved
{
    get
    {
        Boolean value;
        // This flag mirrors bit 31 of Pos1Config and reserves the position for virtual volatiles.
        return (this.TryGetValue("Pos1Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Pos1-Config.
        /// Position 1 Config
        /// </summary>
        public String Pos1Config
{
    get
    {
        String value;
        // Unlike the cooled agitator, this class exposes no cover plate settings, and the config
        // string is returned unparsed.
        return (this.TryGetValue("Pos1Config", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos2-Vial Type.
        /// Hidden, will be composed with vial type
        /// </summary>
        [DesignModeOnly]
        public IModuleReference Pos2VialType
{
    get
    {
        IModuleReference value;
        return (this.TryGetValue("Pos2VialType", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos2-Reserved.
        /// Flag to reserved the position (see bit 31) of the config to reserve positions for virtual volatiles
        /// </summary>
        public Boolean? Pos2Reserved
{
    get
    {
        Boolean value;
        return (this.TryGetValue("Pos2Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Pos2-Config.
        /// Position 2 Config
        /// </summary>
        public String Pos2Config
{
    get
    {
        String value;
        return (this.TryGetValue("Pos2Config", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos3-Vial Type.
        /// Hidden, will be composed with vial type
        /// </summary>
        [DesignModeOnly]
        public IModuleReference Pos3VialType
{
    get
    {
        IModuleReference value;
        return (this.TryGetValue("Pos3VialType", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos3-Reserved.
        /// Flag to reserved the position (see bit 31) of the config to reserve positions for virtual volatiles
        /// </summary>
        public Boolean? Pos3Reserved
{
    get
    {
        Boolean value;
        return (this.TryGetValue("Pos3Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Pos3-Config.
        /// Position 3 Config
        /// </summary>
        public String Pos3Config
{
    get
    {
        String value;
        return (this.TryGetValue("Pos3Config", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos4-Vial Type.
        /// Hidden, will be composed with vial type
        /// </summary>
        [DesignModeOnly]
        public IModuleReference Pos4VialType
{
    get
    {
        IModuleReference value;
        return (this.TryGetValue("Pos4VialType", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos4-Reserved.
        /// Flag to reserved the position (see bit 31) of the config to reserve positions for virtual volatiles
        /// </summary>
        public Boolean? Pos4Reserved
{
    get
    {
        Boolean value;
        return (this.TryGetValue("Pos4Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Pos4-Config.
        /// Position 4 Config
        /// </summary>
        public String Pos4Config
{
    get
    {
        String value;
        // Pos4 is the last position accessor in this class.
        return (this.TryGetValue("Pos4Config", out value)) ? value : null;
    }
}
        #endregion
#endregion
    #region Enumerations

    /// <summary>
    /// Defines the possible device states.
    /// This enumeration is base on the driver model object property 'DeviceState'.
    /// </summary>
    public enum DeviceStateOptions
    {
        /// <summary>
        /// Setting up device.  Ref value "StartUp"
        /// </summary>    
        StartUp = -1,
        /// <summary>
        /// Not ready to switch on.  Ref value "NotReadyToSwitchOn"
        /// </summary>    
        NotReadyToSwitchOn = 0,
        /// <summary>
        /// Ready to switch on.  Ref value "ReadyToSwitchOn"
        /// </summary>    
        ReadyToSwitchOn = 1,
        /// <summary>
        /// Operational.  Ref value "Operational"
        /// </summary>    
        Operational = 2,
        /// <summary>
        /// Fault reaction active.  Ref value "FaultReactionActive"
        /// </summary>    
        FaultReactionActive = 3,
        /// <summary>
        /// Fault pending.  Ref value "FaultPending"
        /// </summary>    
        FaultPending = 4,
    }

    /// <summary>
    /// Under normal operating circumstances DriveError will be equal to zero. In introductory mode, some error codes could occur. Description for these codes can be found in the main menu of the system. There are also some predefined error codes which will be reported by the module. 	Value 128 = Half bridge defect, represents a short circuit between two power cables. Value 129 = Temp sens defect, temperature sensor defect. Value 130 = Heater cartridge defect, resistance of heater not in normal deviation range. Value 131 = Drive belt error, drive belt defective.
    /// This enumeration is base on the driver model object property 'DeviceError'.
    /// </summary>
    public enum DeviceErrorOptions
    {
        /// <summary>
        /// None.  Ref value "0"
        /// </summary>    
        None = 0,
        /// <summary>
        /// Pll not locked.  Ref value "1"
        /// </summary>    
        PllNotLocked = 1,
        /// <summary>
        /// Computing time.  Ref value "2"
        /// </summary>    
        ComputingTime = 2,
        /// <summary>
        /// I2t limit motor or drive.  Ref value "3"
        /// </summary>    
        I2tLimitMotorOrDrive = 3,
        /// <summary>
        /// Current limit motor or drive.  Ref value "4"
        /// </summary>    
        CurrentLimitMotorOrDrive = 4,
        /// <summary>
        /// Bridge voltage out of range.  Ref value "5"
        /// </summary>    
        BridgeVoltageOutOfRange = 5,
        /// <summary>
        /// Bridge over current limit.  Ref value "6"
        /// </summary>    
        BridgeOverCurrentLimit = 6,
        /// <summary>
        /// Over current or mid voltage error.  Ref value "6"
        /// </summary>    
        OverCurrentOrMidVoltageError = 6,
        /// <summary>
        /// Temperature limit.  Ref value "7"
        /// </summary>    
        TemperatureLimit = 7,
        /// <summary>
        /// Voltage out of range.  Ref value "8"
        /// </summary>    
        VoltageOutOfRange = 8,
        /// <summary>
        /// External error.  Ref value "9"
        /// </summary>    
        ExternalError = 9,
        /// <summary>
        /// No valid tama code available.  Ref value "10"
        /// </summary>    
        NoValidTamaCodeAvailable = 10,
        /// <summary>
        /// Invalid persistent parameters.  Ref value "11"
        /// </summary>    
        InvalidPersistentParameters = 11,
        /// <summary>
        /// Tama out of memory.  Ref value "12"
        /// </summary>    
        TamaOutOfMemory = 12,
        /// <summary>
        /// Tama division by zero.  Ref value "13"
        /// </summary>    
        TamaDivisionByZero = 13,
        /// <summary>
        /// Tama null reference.  Ref value "14"
        /// </summary>    
        TamaNullReference = 14,
        /// <summary>
        /// Tama index out of range.  Ref value "15"
        /// </summary>    
        TamaIndexOutOfRange = 15,
        /// <summary>
        /// Tama corrupted state.  Ref value "16"
        /// </summary>    
        TamaCorruptedState = 16,
        /// <summary>
        /// Monitor is not running.  Ref value "17"
        /// </summary>    
        MonitorIsNotRunning = 17,
        /// <summary>
        /// Invalid eeprom data.  Ref value "18"
        /// </summary>    
        InvalidEepromData = 18,
        /// <summary>
        /// Eeprom write operation failed.  Ref value "19"
        /// </summary>    
        EepromWriteOperationFailed = 19,
        /// <summary>
        /// Safe torque off active warning.  Ref value "20"
        /// </summary>    
        SafeTorqueOffActiveWarning = 20,
        /// <summary>
        /// Safe torque off inconsistent.  Ref value "21"
        /// </summary>    
        SafeTorqueOffInconsistent = 21,
        /// <summary>
        /// Safe torque off startup test failure.  Ref value "22"
        /// </summary>    
        SafeTorqueOffStartupTestFailure = 22,
        /// <summary>
        /// Safe torque off pulse test failure.  Ref value "23"
        /// </summary>    
        SafeTorqueOffPulseTestFailure = 23,
        /// <summary>
        /// Safe torque off temperature limit.  Ref value "24"
        /// </summary>    
        SafeTorqueOffTemperatureLimit = 24,
        /// <summary>
        /// Phase short.  Ref value "25"
        /// </summary>    
        PhaseShort = 25,
        /// <summary>
        /// Mid voltage out of range.  Ref value "26"
        /// </summary>    
        MidVoltageOutOfRange = 26,
        /// <summary>
        /// Power lines not ok.  Ref value "27"
        /// </summary>    
        PowerLinesNotOk = 27,
        /// <summary>
        /// Halfbridge defect.  Ref value "128"
        /// </summary>    
        HalfbridgeDefect = 128,
        /// <summary>
        /// Temp sens defect.  Ref value "129"
        /// </summary>    
        TempSensDefect = 129,
        /// <summary>
        /// Heater cartridge defect.  Ref value "130"
        /// </summary>    
        HeaterCartridgeDefect = 130,
        /// <summary>
        /// Drive belt error.  Ref value "131"
        /// </summary>    
        DriveBeltError = 131,
        /// <summary>
        /// Stepper ic temp limit.  Ref value "132"
        /// </summary>    
        StepperIcTempLimit = 132,
    }

    /// <summary>
    /// Defines the possible drive belt states.
    /// This enumeration is base on the driver model object property 'BeltState'.
    /// </summary>
    public enum BeltStateOptions
    {
        /// <summary>
        /// Unknown.  Ref value "0"
        /// </summary>    
        Unknown = 0,
        /// <summary>
        /// Ok.  Ref value "1"
        /// </summary>    
        OK = 1,
        /// <summary>
        /// Warning.  Ref value "2"
        /// </summary>    
        Warning = 2,
        /// <summary>
        /// Error.  Ref value "3"
        /// </summary>    
        Error = 3,
    }
    #endregion

    }
}

//
// This code is auto generated.
//
//            Driver generation date:       ..
//      Driver generation scan result code: 0
//  Driver model object generation version: 3.1
//                   Module schema version: 1.1
//                      Module description: GSTAgitator4x40mL (V1.0.0.0)
// Driver model object description version: 1.0

//
// WARNING! Do NOT modify this file by yourself.
//
