using System;
using System.ComponentModel;

using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Generated proxy for "GSTCooledAgitatorDescription".
    ///</summary>
    [DriverModelObject(DriverModelObjectType.Module, "GSTCooledAgitatorDescription")]
    public class GSTCooledAgitator : DynamicModule, IAgitator 
    {
        #region class constructoren
        ///<summary>
        ///Generated class constructor.
        ///</summary>
        internal GSTCooledAgitator() 
        {
        }
        #endregion class constructoren

        #region TypeName

        /// <summary>
        ///Generated constant that represents the type name of the module.
        ///</summary>
        public static string TypeName
        {
            // This string must stay identical to the name in the DriverModelObject attribute
            // above, since both name the same module description and nothing here checks that they
            // agree.
            get { return "GSTCooledAgitatorDescription";}
        }
        #endregion
        #region secured dynamic implementation

        ///<summary>
        ///Returns the metadata of this class.
        ///</summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Reads the DriverModelObject attribute without inheritance, so a subclass that lacks
            // its own attribute gets an empty array here instead of this one. Index 0 is the only
            // entry because the attribute is applied once to this class.
            get { return (typeof(GSTCooledAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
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
        // The key must match the property name in the module description exactly. When the value
        // is missing or is not an Int32, the result is null rather than 0, so callers can tell "no
        // max index" from a max index of 0. The nullable casts give both branches of the
        // conditional the same type.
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
        // Quantity is a reference type, so a missing or mistyped value comes back as null with no
        // cast. Callers must check for null before reading the magnitude or unit.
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
        // MinTemperature and MaxTemperature are read independently. Either one may be null while
        // the other is set, so range checks must handle a one-sided bound.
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
        // This is the temperature held in standby. Whether it is actively held depends on
        // StandbyTempControl, so a value here alone does not mean the module regulates to it.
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
        // This is the target the module drives toward. Compare it with ActualTemperature to judge
        // settling. Either value may be null, and then no comparison is possible.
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
        // Null means the value was not reported. It is not the same as false, so do not fold a
        // missing value into "standby control off".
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
        // This is the measured value as reported. Any sensor correction uses
        // TemperatureSensorOffset and TemperatureSensorGain, and this getter does not apply it.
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
        // Three cases must stay apart: -1 means the module reports no write map, null means the
        // value is absent, and any other value is a map id. Treating null as -1 would hide a
        // missing entry.
        return (this.TryGetValue("DeviceWriteMapId", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Under normal operating circumstances DriveError will be equal to zero. In introductory mode, some error codes could occur. Description for these codes can be found in the main menu of the system. There are also some predefined error codes which will be reported by the module. 	Value 128 = Half bridge defect, represents a short circuit between two power cables. Value 129 = Temp sens defect, temperature sensor defect. Value 130 = Heater cartridge defect, resistance of heater not in normal deviation range. Value 131 = Drive belt error, drive belt defective.
        /// Optional
        /// </summary>
        [DesignModeOnly]
        public GSTCooledAgitator.DeviceErrorOptions DeviceError_Enum { get { return (GSTCooledAgitator.DeviceErrorOptions)Enum.Parse(typeof(GSTCooledAgitator.DeviceErrorOptions), DeviceError.ToString()); } }
        public Int32? DeviceError
{
    get
    {
        Int32 value;
        // 0 means no error. Codes 128 to 132 are module-specific defects; 128, for example, is a
        // half-bridge defect. Null means the error value is absent, so it does not mean no error.
        // Raw codes with no DeviceErrorOptions member can still arrive here as plain integers.
        return (this.TryGetValue("DeviceError", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Optional.  Defines the possible device states.
        /// </summary>
        [DesignModeOnly]
        public GSTCooledAgitator.DeviceStateOptions DeviceState_Enum { get { return (GSTCooledAgitator.DeviceStateOptions)Enum.Parse(typeof(GSTCooledAgitator.DeviceStateOptions), DeviceState.ToString()); } }
        public Int32? DeviceState
{
    get
    {
        Int32 value;
        // The raw state follows DeviceStateOptions: -1 for start-up, 0 to 2 on the way to
        // Operational, and 3 or 4 for faults. Because -1 is a valid state, it cannot be used as a
        // "missing" marker; null fills that role.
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
        // This is a factor on the ramp dynamics, read as a plain double with no range check. A
        // caller that scales motion by it must guard against 0 or negative values itself.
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
        // Null means unknown, not false. Position values are only meaningful against a valid zero
        // position, so check this before trusting ActualPosition.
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
        // The existing summary says velocity, but the key read here is "ActualPosition". The value
        // returned is whatever the module stores under that key.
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
        // This calibration point is only read and reported. Nothing in this class sets it or uses
        // it.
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
        // This is the second calibration point, read the same way as the first. The two are
        // independent and either may be null.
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
        // Offset and gain come from the same fit. Use them as a pair, because applying one without
        // the other gives a partly corrected reading.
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
        // This is the gain from the sensor fit. A null here means no gain was reported, and it
        // must not be treated as 1 or 0.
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
        // This ratio feeds the conversion factors below. Changing it without recomputing them
        // leaves the factors out of step.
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
        // This is the speed used while seeking the zero position tied to IsHomed.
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
        // Per the formula in the summary, a gear ratio of 2 and 200 steps per unit with 16
        // microsteps gives (2 * 200) / 16 = 25. The value is stored precomputed and is not derived
        // here from GearTransmissionRatio.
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
        // This is documented with the same formula as the length factor, but it is a separate
        // stored value, so the two can differ if the module reports them differently.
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
        // This is also stored separately. Converting acceleration with the length or velocity
        // factor instead of this one gives wrong results when the values differ.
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
        // This is the number of defined positions. Only Pos1 to Pos6 have accessors here, so
        // positions beyond 6 cannot be read through this class even when the count is larger.
        return (this.TryGetValue("PositionCount", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        #endregion

        #region Static Local Hardware Peripherial
        /// <summary>
        /// Defines the possible drive belt states.
        /// </summary>
        [DesignModeOnly]
        public GSTCooledAgitator.BeltStateOptions BeltState_Enum { get { return (GSTCooledAgitator.BeltStateOptions)Enum.Parse(typeof(GSTCooledAgitator.BeltStateOptions), BeltState.ToString()); } }
        public Int32? BeltState
{
    get
    {
        Int32 value;
        // The raw belt state follows BeltStateOptions: 0 unknown, 1 OK, 2 warning, 3 error. A
        // value of 0 is reported by the module, while null means the value is absent.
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
        // The slip is the gap between the target position and the encoder reading. It is optional,
        // so null is normal on modules without an encoder.
        return (this.TryGetValue("ActualBeltSlip", out value)) ? value : null;
    }
}
        /// <summary>
        /// Type of cover plate mounted on agitator. Std: Solid cover plate / Perforated: Cover plate with holes 
        /// </summary>
        [DesignModeOnly]
        public GSTCooledAgitator.CoverPlateTypeOptions CoverPlateType_Enum { get { return (GSTCooledAgitator.CoverPlateTypeOptions)Enum.Parse(typeof(GSTCooledAgitator.CoverPlateTypeOptions), CoverPlateType.ToString()); } }
        /// <summary>
        /// Type of cover plate mounted on agitator. Std: Solid cover plate / Perforated: Cover plate with holes 
        /// </summary>
        public Int32? CoverPlateType
{
    get
    {
        Int32 value;
        // The raw value follows CoverPlateTypeOptions: 0 not specified, 1 standard, 2 perforated.
        return (this.TryGetValue("CoverPlateType", out value)) ? (Int32?)value : (Int32?)null;
    }
}
        /// <summary>
        /// Cover Plate behaviour when using MoveTo-commands. Automatic: Cover plate opens only when needed, OpenAlways: Cover plate always opens
        /// </summary>
        [DesignModeOnly]
        public GSTCooledAgitator.CoverPlateOpenStrategyOptions CoverPlateOpenStrategy_Enum { get { return (GSTCooledAgitator.CoverPlateOpenStrategyOptions)Enum.Parse(typeof(GSTCooledAgitator.CoverPlateOpenStrategyOptions), CoverPlateOpenStrategy.ToString()); } }
        /// <summary>
        /// Cover Plate behaviour when using MoveTo-commands. Automatic: Cover plate opens only when needed, OpenAlways: Cover plate always opens
        /// </summary>
        public Int32? CoverPlateOpenStrategy
{
    get
    {
        Int32 value;
        // The raw value follows CoverPlateOpenStrategyOptions: 0 means automatic, where the plate
        // opens only when needed, and 1 means the plate always opens on MoveTo commands.
        return (this.TryGetValue("CoverPlateOpenStrategy", out value)) ? (Int32?)value : (Int32?)null;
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
        // The config is returned as an unparsed string. Bit 31 of this config is the reserve flag
        // that Pos1Reserved also exposes, so the two should agree.
        return (this.TryGetValue("Pos1Config", out value)) ? value : null;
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
        // This holds a reference to a vial-type module rather than the vial data itself. It is
        // null when no vial type is set.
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
        // This flag mirrors bit 31 of Pos1Config. When it is true, the position is held for
        // virtual volatiles.
        return (this.TryGetValue("Pos1Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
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
        // Each position from 1 to 6 follows the same pattern: a config string, a vial-type
        // reference and a reserved flag, all read by separate keys.
        return (this.TryGetValue("Pos2Config", out value)) ? value : null;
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
        // Null means not reported, so it must not be taken as unreserved.
        return (this.TryGetValue("Pos2Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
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
        /// Pos4-Config.
        /// Position 4 Config
        /// </summary>
        public String Pos4Config
{
    get
    {
        String value;
        return (this.TryGetValue("Pos4Config", out value)) ? value : null;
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
        /// Pos5-Config.
        /// Position 5 Config
        /// </summary>
        public String Pos5Config
{
    get
    {
        String value;
        return (this.TryGetValue("Pos5Config", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos5-Vial Type.
        /// Hidden, will be composed with vial type
        /// </summary>
        [DesignModeOnly]
        public IModuleReference Pos5VialType
{
    get
    {
        IModuleReference value;
        return (this.TryGetValue("Pos5VialType", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos5-Reserved.
        /// Flag to reserved the position (see bit 31) of the config to reserve positions for virtual volatiles
        /// </summary>
        public Boolean? Pos5Reserved
{
    get
    {
        Boolean value;
        return (this.TryGetValue("Pos5Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
    }
}
        /// <summary>
        /// Pos6-Config.
        /// Position 6 Config
        /// </summary>
        public String Pos6Config
{
    get
    {
        String value;
        // Pos6 is the last accessor in this class. A PositionCount above 6 has no matching
        // properties here.
        return (this.TryGetValue("Pos6Config", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos6-Vial Type.
        /// Hidden, will be composed with vial type
        /// </summary>
        [DesignModeOnly]
        public IModuleReference Pos6VialType
{
    get
    {
        IModuleReference value;
        return (this.TryGetValue("Pos6VialType", out value)) ? value : null;
    }
}
        /// <summary>
        /// Pos6-Reserved.
        /// Flag to reserved the position (see bit 31) of the config to reserve positions for virtual volatiles
        /// </summary>
        public Boolean? Pos6Reserved
{
    get
    {
        Boolean value;
        return (this.TryGetValue("Pos6Reserved", out value)) ? (Boolean?)value : (Boolean?)null;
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

    /// <summary>
    /// Type of cover plate mounted on agitator. Std: Solid cover plate / Perforated: Cover plate with holes 
    /// This enumeration is base on the driver model object property 'CoverPlateType'.
    /// </summary>
    public enum CoverPlateTypeOptions
    {
        /// <summary>
        /// NotSpecified.  Ref value "0"
        /// </summary>    
        NotSpecified = 0,
        /// <summary>
        /// Standard.  Ref value "1"
        /// </summary>    
        Standard = 1,
        /// <summary>
        /// Perforated.  Ref value "2"
        /// </summary>    
        Perforated = 2,
    }

    /// <summary>
    /// Cover Plate behaviour when using MoveTo-commands. Automatic: Cover plate opens only when needed, OpenAlways: Cover plate always opens
    /// This enumeration is base on the driver model object property 'CoverPlateOpenStrategy'.
    /// </summary>
    public enum CoverPlateOpenStrategyOptions
    {
        /// <summary>
        /// Automatic.  Ref value "0"
        /// </summary>    
        Automatic = 0,
        /// <summary>
        /// Open_Always.  Ref value "1"
        /// </summary>    
        OpenAlways = 1,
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
//                      Module description: GSTCooledAgitator (V1.0.0.0)
// Driver model object description version: 1.0

//
// WARNING! Do NOT modify this file by yourself.
//
