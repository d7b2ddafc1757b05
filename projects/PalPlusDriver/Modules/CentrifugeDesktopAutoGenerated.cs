/*
 * Declares five read-only views over the driver's dynamic module values. Centrifuge8x2mLBoard and
 * Centrifuge8x2mLDrive are one board/drive pair, and CentrifugeCombi, CentrifugeCombiBoard and
 * CentrifugeCombiDrive are a second set. Each class names its module description twice, once in
 * its DriverModelObjectAttribute and once in TypeName. Every property getter asks the inherited
 * TryGetValue for one named key at one fixed type, and returns null when the lookup fails; nothing
 * here writes a value. The *_Enum properties are built on the raw integer properties: they format
 * the int? as text and parse it into the class's own nested enum, so they only work when the raw
 * property has a value.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Exceptions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


/// <summary>
/// The string here must stay equal to TypeName, because both name the same module description.
/// </summary>
[DriverModelObjectAttribute(DriverModelObjectType.Module, "Centrifuge8x2mLBoardDescription")]
internal class Centrifuge8x2mLBoard : DynamicModule
{
    /// <summary>
    /// The body is empty, so any setup comes from the DynamicModule base constructor, which runs
    /// implicitly. Being internal, the constructor lets only code inside the driver assembly create
    /// a board view.
    /// </summary>
    internal Centrifuge8x2mLBoard()
    {
    }

    /// <summary>
    /// Static, so the description name is available from the type alone, before any instance
    /// exists.
    /// </summary>
    public static string TypeName
    {
        get
        {
            return "Centrifuge8x2mLBoardDescription";
        }
    }

    /// <summary>
    /// Reads the class's own attribute through reflection on every access. Nothing is cached, so
    /// each read repeats the GetCustomAttributes lookup. The array is already filtered to
    /// DriverModelObjectAttribute, so the as cast does not turn a found element into null.
    /// </summary>
    private static DriverModelObjectAttribute Metadata
    {
        get
        {
            // Indexing with [0] relies on the attribute above this class. Removing it makes this
            // getter throw IndexOutOfRangeException. Inherited attributes are not searched.
            return typeof(Centrifuge8x2mLBoard).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
        }
    }

    /// <summary>
    /// Returned as the raw integer. This class neither checks its range nor interprets it.
    /// </summary>
    public int? DeviceWriteMapId
    {
        get
        {
            // The out variable only carries the value out of TryGetValue. When the lookup fails,
            // the null branch never reads it.
            int output;
            // Each property follows the same pattern: it returns null when TryGetValue finds no
            // value under the key, so callers can tell "absent" from a real zero or false.
            if (this.TryGetValue("DeviceWriteMapId", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Codes 0 to 27 are shared with the drive enums. Codes from 128 up are board-specific: 128
    /// here is EmergencyShutdown, but 128 in the drive enums is EncoderMagneticLevelOutOfRange.
    /// Always read a code with the enum of the module that reported it.
    /// </summary>
    public enum DeviceErrorOptions
    {
         /// <summary>
         /// None is 0, so a DeviceError of 0 parses to None. A missing DeviceError does not become
         /// None; it makes DeviceError_Enum throw.
         /// </summary>
         None = 0,

         PllNotLocked = 1,

         ComputingTime = 2,

         I2tLimitMotorOrDrive = 3,

         CurrentLimitMotorOrDrive = 4,

         BridgeVoltageOutOfRange = 5,

         /// <summary>
         /// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError share the value 6. Equality
         /// checks treat them as the same, but ToString() may return either name, so don't switch
         /// on the text.
         /// </summary>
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

         /// <summary>
         /// Codes 20 to 24 are the SafeTorqueOff group and run without gaps.
         /// </summary>
         SafeTorqueOffActiveWarning = 20,

         SafeTorqueOffInconsistent = 21,

         SafeTorqueOffStartupTestFailure = 22,

         SafeTorqueOffPulseTestFailure = 23,

         SafeTorqueOffTemperatureLimit = 24,

         PhaseShort = 25,

         MidVoltageOutOfRange = 26,

         /// <summary>
         /// This is the last code shared with the drive enums. Numbers 28 to 127 have no names
         /// here, so a code in that range parses to an unnamed value.
         /// </summary>
         PowerLinesNotOk = 27,

         /// <summary>
         /// Board-only codes run from 128 to 136 without gaps, and no other member lies above 27.
         /// </summary>
         EmergencyShutdown = 128,

         CoverLockDefect = 129,

         CloseCoverTimeout = 130,

         OpenCoverTimeout = 131,

         CoverSensorDefect = 132,

         AllowedRotorImbalanceExceeded = 133,

         RotorBridgeVoltageOutOfRange = 134,

         FanNotRotating = 135,

         IRTempSensorNotInstalledOrDefect = 136

    }

    /// <summary>
    /// A missing DeviceError gives Enum.Parse no name or number to match, so this getter throws
    /// ArgumentException instead of returning a value; check DeviceError for null first.
    /// </summary>
    public DeviceErrorOptions DeviceError_Enum
    {
        // Example: DeviceError 133 becomes the text "133" and parses to
        // AllowedRotorImbalanceExceeded. DeviceError 6 parses to the value 6, which compares equal
        // to both members that carry 6.
        get
        {
            // Enum.Parse accepts a numeric string even when no member has that value, so an
            // unknown code comes back as an unnamed DeviceErrorOptions rather than an exception.
            return (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
        }
    }

    /// <summary>
    /// This is the raw code that DeviceError_Enum parses. Only this property reports a missing code
    /// as null, so read it first when the value may be absent.
    /// </summary>
    public int? DeviceError
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceError", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// StartUp is -1, so a state of 0 means NotReadyToSwitchOn, not "not started".
    /// </summary>
    public enum DeviceStateOptions
    {
         StartUp = -1,

         NotReadyToSwitchOn = 0,

         ReadyToSwitchOn = 1,

         Operational = 2,

         FaultReactionActive = 3,

         /// <summary>
         /// FaultPending is the highest state. Any state above 4, or below -1, parses to an unnamed
         /// value.
         /// </summary>
         FaultPending = 4

    }

    /// <summary>
    /// Same rule as DeviceError_Enum: a missing DeviceState makes Enum.Parse throw, and an
    /// undefined number parses to an unnamed value.
    /// </summary>
    public DeviceStateOptions DeviceState_Enum
    {
        // Example: DeviceState 2 becomes "2" and parses to Operational. DeviceState 7 parses to an
        // unnamed value whose ToString() is "7".
        get
        {
            return (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
        }
    }

    /// <summary>
    /// Uses the same lookup pattern as DeviceError. DeviceState_Enum depends on this returning a
    /// value.
    /// </summary>
    public int? DeviceState
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceState", out output))
            {
                return output;
            }

            return null;
        }
    }
}

/// <summary>
/// Drive-side view. It adds motion limits, conversion factors and homing state on top of the error
/// and state codes.
/// </summary>
[DriverModelObjectAttribute(DriverModelObjectType.Module, "Centrifuge8x2mLDriveDescription")]
internal class Centrifuge8x2mLDrive : DynamicModule
{
    /// <summary>
    /// As with the board view, the body is empty and only code inside the driver assembly can
    /// construct it.
    /// </summary>
    internal Centrifuge8x2mLDrive()
    {
    }

    /// <summary>
    /// Must stay equal to the string in the attribute on this class, the same rule that applies to
    /// the board's TypeName.
    /// </summary>
    public static string TypeName
    {
        get
        {
            return "Centrifuge8x2mLDriveDescription";
        }
    }

    private static DriverModelObjectAttribute Metadata
    {
        get
        {
            // The [0] index needs the attribute declared on this exact class. Passing false keeps
            // attributes of base classes out of the search.
            return typeof(Centrifuge8x2mLDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
        }
    }

    /// <summary>
    /// Same raw integer lookup as the board view's DeviceWriteMapId, but read from this drive
    /// module's own values.
    /// </summary>
    public int? DeviceWriteMapId
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceWriteMapId", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Codes from 128 up differ from the board enums: 128 here is EncoderMagneticLevelOutOfRange,
    /// not EmergencyShutdown.
    /// </summary>
    public enum DeviceErrorOptions
    {
         /// <summary>
         /// None is 0 here as well, so codes 0 to 27 read the same on board and drive views.
         /// </summary>
         None = 0,

         PllNotLocked = 1,

         ComputingTime = 2,

         I2tLimitMotorOrDrive = 3,

         CurrentLimitMotorOrDrive = 4,

         BridgeVoltageOutOfRange = 5,

         /// <summary>
         /// Shares the value 6 with OverCurrentOrMidVoltageError. A parsed 6 has no fixed name.
         /// </summary>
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

         /// <summary>
         /// This is the only drive code above 27. 128 parses to this member instead of
         /// EmergencyShutdown, and board codes 129 to 136 parse to unnamed values here.
         /// </summary>
         EncoderMagneticLevelOutOfRange = 128

    }

    /// <summary>
    /// Throws ArgumentException when DeviceError is missing, because Enum.Parse receives no
    /// parsable text.
    /// </summary>
    public DeviceErrorOptions DeviceError_Enum
    {
        // Example: DeviceError 128 becomes "128" and parses to EncoderMagneticLevelOutOfRange,
        // while the same 128 read through a board view parses to EmergencyShutdown.
        get
        {
            return (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
        }
    }

    /// <summary>
    /// Raw code behind DeviceError_Enum. A null here is the case that makes the parse throw.
    /// </summary>
    public int? DeviceError
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceError", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Same values as the board's DeviceStateOptions but a separate nested type. Moving a state
    /// from one to the other needs a cast through int.
    /// </summary>
    public enum DeviceStateOptions
    {
         StartUp = -1,

         NotReadyToSwitchOn = 0,

         ReadyToSwitchOn = 1,

         Operational = 2,

         FaultReactionActive = 3,

         FaultPending = 4

    }

    /// <summary>
    /// Throws when DeviceState is missing. An undefined number parses without error.
    /// </summary>
    public DeviceStateOptions DeviceState_Enum
    {
        // Example: DeviceState -1 parses to StartUp and 4 to FaultPending. Other numbers give
        // unnamed values.
        get
        {
            return (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
        }
    }

    /// <summary>
    /// Raw state behind DeviceState_Enum. Check it for null before using the enum form.
    /// </summary>
    public int? DeviceState
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceState", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Quantity is returned as the stored object. Because the getter can return null, Quantity is a
    /// reference type here, and null means the key had no value.
    /// </summary>
    public Quantity DynRedFactor
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("DynRedFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Has three outcomes: true, false, or null when the key has no value. A null means unknown,
    /// not false.
    /// </summary>
    public bool? IsCalibrated
    {
        get
        {
            bool output;
            if (this.TryGetValue("IsCalibrated", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Read separately from IsCalibrated. This class never checks one flag against the other.
    /// </summary>
    public bool? IsHomed
    {
        get
        {
            bool output;
            if (this.TryGetValue("IsHomed", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Returned as stored. No conversion factor or gear ratio from this class is applied to it.
    /// </summary>
    public Quantity ActualPosition
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ActualPosition", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// A limit read as stored. Nothing here stops a caller from using a speed above it.
    /// </summary>
    public Quantity VelocityMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("VelocityMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// AccelerationMax and DecelerationMax are separate keys, so the two limits can differ or be
    /// missing on their own.
    /// </summary>
    public Quantity AccelerationMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("AccelerationMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// The deceleration limit is read as stored, with no check against AccelerationMax.
    /// </summary>
    public Quantity DecelerationMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("DecelerationMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Jerk limit read as stored. Like the other limits, it returns null when the key has no value.
    /// </summary>
    public Quantity JerkMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("JerkMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// The conversion factors are returned as stored; nothing here applies them to VelocityMax,
    /// AccelerationMax or JerkMax.
    /// </summary>
    public double? LengthConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("LengthConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Each conversion factor is a plain double, not a Quantity, so it carries no unit of its own.
    /// </summary>
    public double? AccelerationConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("AccelerationConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double. Nothing in this class multiplies JerkMax by it.
    /// </summary>
    public double? JerkConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("JerkConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double. Nothing in this class multiplies VelocityMax or ActualSpeed by it.
    /// </summary>
    public double? VelocityConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("VelocityConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Drive-level speed under the key ActualSpeed. CentrifugeCombi reads a key with the same name
    /// from its own module values, and no code here connects the two.
    /// </summary>
    public Quantity ActualSpeed
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ActualSpeed", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Read as stored under the key HomeSpd, with no link to IsHomed.
    /// </summary>
    public Quantity HomeSpd
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("HomeSpd", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double. Nothing here combines it with ActualSpeed or ActualPosition.
    /// </summary>
    public double? GearTransmissionRatio
    {
        get
        {
            double output;
            if (this.TryGetValue("GearTransmissionRatio", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Read as stored. No code here compares it with ActualPosition.
    /// </summary>
    public Quantity ReferencePosition
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ReferencePosition", out output))
            {
                return output;
            }

            return null;
        }
    }
}

/// <summary>
/// This is the only public type in the file. It is exposed through ICentrifuge, while the board and
/// drive views stay internal to the driver.
/// </summary>
[DriverModelObjectAttribute(DriverModelObjectType.Module, "CentrifugeCombiDescription")]
public class CentrifugeCombi : DynamicModule, ICentrifuge
{
    /// <summary>
    /// The internal constructor means instances are created only inside the driver assembly.
    /// </summary>
    internal CentrifugeCombi()
    {
    }

    /// <summary>
    /// The description name for the combined module must match the attribute string on this class.
    /// </summary>
    public static string TypeName
    {
        get
        {
            return "CentrifugeCombiDescription";
        }
    }

    private static DriverModelObjectAttribute Metadata
    {
        get
        {
            // Same reflection lookup as the other views. The attribute on this class is needed, or
            // the [0] index throws.
            return typeof(CentrifugeCombi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
        }
    }

    /// <summary>
    /// Read from the combined module's own values, not forwarded from a drive view.
    /// </summary>
    public Quantity ActualSpeed
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ActualSpeed", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// G-force is read as a whole number; fractional values are not represented by this property.
    /// </summary>
    public int? ActualGForce
    {
        get
        {
            int output;
            if (this.TryGetValue("ActualGForce", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Temperature as a stored Quantity, or null when the key has no value. No limit check happens
    /// here.
    /// </summary>
    public Quantity ActualRotorTemperature
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ActualRotorTemperature", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Raw integer with no range check. This class does not use it to bound any index.
    /// </summary>
    public int? MaxIndex
    {
        get
        {
            int output;
            if (this.TryGetValue("MaxIndex", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// The threshold is returned as stored. No comparison with a measured imbalance happens in this
    /// class.
    /// </summary>
    public Quantity ImbalanceThreshold
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ImbalanceThreshold", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Rotor and belt counters each pair with a reset-date string. Counter and date are separate
    /// keys, so either can be present without the other.
    /// </summary>
    public int? RotorCentrifugationCycleCount
    {
        get
        {
            int output;
            if (this.TryGetValue("RotorCentrifugationCycleCount", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// The reset date is kept as the stored text and is not parsed into a DateTime here.
    /// </summary>
    public string RotorCentrifugationCycleCountResetDate
    {
        get
        {
            string output;
            if (this.TryGetValue("RotorCentrifugationCycleCountResetDate", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// The belt counter is read separately from the rotor counter and from the total counters.
    /// </summary>
    public int? BeltCentrifugationCycleCount
    {
        get
        {
            int output;
            if (this.TryGetValue("BeltCentrifugationCycleCount", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Like the rotor reset date, this is kept as stored text, and null means the key had no value.
    /// </summary>
    public string BeltCentrifugationCycleCountResetDate
    {
        get
        {
            string output;
            if (this.TryGetValue("BeltCentrifugationCycleCountResetDate", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// int limits this counter to 2,147,483,647 revolutions.
    /// </summary>
    public int? TotalRotorRevolutionCount
    {
        get
        {
            int output;
            if (this.TryGetValue("TotalRotorRevolutionCount", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// A separate key, not computed by adding the rotor and belt counters. The three counts are not
    /// kept consistent by this class.
    /// </summary>
    public int? TotalCentrifugationCycleCount
    {
        get
        {
            int output;
            if (this.TryGetValue("TotalCentrifugationCycleCount", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Returned as a stored Quantity. No code here starts or stops anything with it.
    /// </summary>
    public Quantity AutoStop
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("AutoStop", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Has three outcomes: true, false, or null when the key has no value. Treat null as unknown.
    /// </summary>
    public bool? CheckVialGeometry
    {
        get
        {
            bool output;
            if (this.TryGetValue("CheckVialGeometry", out output))
            {
                return output;
            }

            return null;
        }
    }
}

/// <summary>
/// Same error and state layout as Centrifuge8x2mLBoard, including the codes from 128 up that mean
/// different things on the drive.
/// </summary>
[DriverModelObjectAttribute(DriverModelObjectType.Module, "CentrifugeCombiBoardDescription")]
internal class CentrifugeCombiBoard : DynamicModule
{
    /// <summary>
    /// Internal and empty, like the other board view. Only code inside the driver assembly can
    /// create it.
    /// </summary>
    internal CentrifugeCombiBoard()
    {
    }

    public static string TypeName
    {
        get
        {
            // Must match the attribute string "CentrifugeCombiBoardDescription" above this class.
            return "CentrifugeCombiBoardDescription";
        }
    }

    private static DriverModelObjectAttribute Metadata
    {
        get
        {
            // Needs the attribute on this exact class for the [0] index to succeed.
            return typeof(CentrifugeCombiBoard).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
        }
    }

    /// <summary>
    /// Raw integer from this board's own module values, with no range check.
    /// </summary>
    public int? DeviceWriteMapId
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceWriteMapId", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// A separate nested type from Centrifuge8x2mLBoard.DeviceErrorOptions even though every value
    /// matches. Compare codes across the two through int.
    /// </summary>
    public enum DeviceErrorOptions
    {
         /// <summary>
         /// Codes 0 to 27 match the drive enums, as on the other board view.
         /// </summary>
         None = 0,

         PllNotLocked = 1,

         ComputingTime = 2,

         I2tLimitMotorOrDrive = 3,

         CurrentLimitMotorOrDrive = 4,

         BridgeVoltageOutOfRange = 5,

         /// <summary>
         /// Shares the value 6 with OverCurrentOrMidVoltageError.
         /// </summary>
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

         /// <summary>
         /// 128 to 136 carry the board meanings here. Reading the same number through a drive view
         /// gives a different member or an unnamed value.
         /// </summary>
         EmergencyShutdown = 128,

         CoverLockDefect = 129,

         CloseCoverTimeout = 130,

         OpenCoverTimeout = 131,

         CoverSensorDefect = 132,

         AllowedRotorImbalanceExceeded = 133,

         RotorBridgeVoltageOutOfRange = 134,

         FanNotRotating = 135,

         IRTempSensorNotInstalledOrDefect = 136

    }

    /// <summary>
    /// Throws ArgumentException when DeviceError is missing. Check DeviceError for null before
    /// using this.
    /// </summary>
    public DeviceErrorOptions DeviceError_Enum
    {
        get
        {
            // Example: DeviceError 129 becomes "129" and parses to CoverLockDefect. DeviceError
            // 140 parses to an unnamed value.
            return (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
        }
    }

    /// <summary>
    /// Raw code behind DeviceError_Enum. A null here is what makes that parse throw.
    /// </summary>
    public int? DeviceError
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceError", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Same state values as every other view in this file, but a distinct nested type.
    /// </summary>
    public enum DeviceStateOptions
    {
         StartUp = -1,

         NotReadyToSwitchOn = 0,

         ReadyToSwitchOn = 1,

         Operational = 2,

         FaultReactionActive = 3,

         FaultPending = 4

    }

    /// <summary>
    /// Throws when DeviceState is missing.
    /// </summary>
    public DeviceStateOptions DeviceState_Enum
    {
        get
        {
            // Example: DeviceState 3 parses to FaultReactionActive. A missing state throws instead
            // of giving a default.
            return (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
        }
    }

    /// <summary>
    /// Raw state behind DeviceState_Enum, returned as null when the key has no value.
    /// </summary>
    public int? DeviceState
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceState", out output))
            {
                return output;
            }

            return null;
        }
    }
}

/// <summary>
/// Same layout as Centrifuge8x2mLDrive. Keep the two error enums aligned if codes are added.
/// </summary>
[DriverModelObjectAttribute(DriverModelObjectType.Module, "CentrifugeCombiDriveDescription")]
internal class CentrifugeCombiDrive : DynamicModule
{
    /// <summary>
    /// Internal and empty. Only code inside the driver assembly can create this view.
    /// </summary>
    internal CentrifugeCombiDrive()
    {
    }

    public static string TypeName
    {
        get
        {
            // Must match the attribute string "CentrifugeCombiDriveDescription" above this class.
            return "CentrifugeCombiDriveDescription";
        }
    }

    private static DriverModelObjectAttribute Metadata
    {
        get
        {
            // Needs the attribute on this exact class, or the [0] index throws
            // IndexOutOfRangeException.
            return typeof(CentrifugeCombiDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
        }
    }

    /// <summary>
    /// Raw integer read from this drive's own module values.
    /// </summary>
    public int? DeviceWriteMapId
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceWriteMapId", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// A separate nested type from Centrifuge8x2mLDrive.DeviceErrorOptions. Its values match, so
    /// conversion goes through int.
    /// </summary>
    public enum DeviceErrorOptions
    {
         None = 0,

         PllNotLocked = 1,

         ComputingTime = 2,

         I2tLimitMotorOrDrive = 3,

         CurrentLimitMotorOrDrive = 4,

         BridgeVoltageOutOfRange = 5,

         /// <summary>
         /// Shares the value 6 with OverCurrentOrMidVoltageError.
         /// </summary>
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

         /// <summary>
         /// As on the other drive view, 128 is the only code above 27, and board codes 129 to 136
         /// parse to unnamed values.
         /// </summary>
         EncoderMagneticLevelOutOfRange = 128

    }

    /// <summary>
    /// Throws ArgumentException when DeviceError is missing.
    /// </summary>
    public DeviceErrorOptions DeviceError_Enum
    {
        get
        {
            // Example: DeviceError 27 parses to PowerLinesNotOk, and 128 to
            // EncoderMagneticLevelOutOfRange.
            return (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
        }
    }

    /// <summary>
    /// Raw code behind DeviceError_Enum. Check it for null first.
    /// </summary>
    public int? DeviceError
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceError", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Same state values as the board views. -1 is StartUp, so 0 is not the start state.
    /// </summary>
    public enum DeviceStateOptions
    {
         StartUp = -1,

         NotReadyToSwitchOn = 0,

         ReadyToSwitchOn = 1,

         Operational = 2,

         FaultReactionActive = 3,

         FaultPending = 4

    }

    /// <summary>
    /// Throws when DeviceState is missing.
    /// </summary>
    public DeviceStateOptions DeviceState_Enum
    {
        get
        {
            // Example: DeviceState 1 parses to ReadyToSwitchOn. A missing state throws.
            return (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
        }
    }

    /// <summary>
    /// Raw state behind DeviceState_Enum.
    /// </summary>
    public int? DeviceState
    {
        get
        {
            int output;
            if (this.TryGetValue("DeviceState", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Returned as the stored Quantity, or null when the key has no value.
    /// </summary>
    public Quantity DynRedFactor
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("DynRedFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Has three outcomes. Null means no value was found, not false.
    /// </summary>
    public bool? IsCalibrated
    {
        get
        {
            bool output;
            if (this.TryGetValue("IsCalibrated", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Read separately from IsCalibrated, with no cross-check.
    /// </summary>
    public bool? IsHomed
    {
        get
        {
            bool output;
            if (this.TryGetValue("IsHomed", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Returned as stored, with no conversion factor applied.
    /// </summary>
    public Quantity ActualPosition
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ActualPosition", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Velocity limit read as stored. Nothing here enforces it.
    /// </summary>
    public Quantity VelocityMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("VelocityMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Acceleration limit. It is a separate key from DecelerationMax.
    /// </summary>
    public Quantity AccelerationMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("AccelerationMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Deceleration limit read as stored, with no check against AccelerationMax.
    /// </summary>
    public Quantity DecelerationMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("DecelerationMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Jerk limit read as stored.
    /// </summary>
    public Quantity JerkMax
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("JerkMax", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// The conversion factors are plain doubles that carry no unit. Nothing in this class applies
    /// them.
    /// </summary>
    public double? LengthConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("LengthConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double, returned as stored and not applied to AccelerationMax here.
    /// </summary>
    public double? AccelerationConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("AccelerationConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double, returned as stored and not applied to JerkMax here.
    /// </summary>
    public double? JerkConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("JerkConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double, returned as stored and not applied to VelocityMax or ActualSpeed here.
    /// </summary>
    public double? VelocityConversionFactor
    {
        get
        {
            double output;
            if (this.TryGetValue("VelocityConversionFactor", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Drive-level speed for the combi drive. It is separate from CentrifugeCombi.ActualSpeed, and
    /// this class does not link the two.
    /// </summary>
    public Quantity ActualSpeed
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ActualSpeed", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Read as stored, with no link to IsHomed.
    /// </summary>
    public Quantity HomeSpd
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("HomeSpd", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain double. Nothing here combines it with speed or position.
    /// </summary>
    public double? GearTransmissionRatio
    {
        get
        {
            double output;
            if (this.TryGetValue("GearTransmissionRatio", out output))
            {
                return output;
            }

            return null;
        }
    }

    /// <summary>
    /// Read as stored. No code here compares it with ActualPosition.
    /// </summary>
    public Quantity ReferencePosition
    {
        get
        {
            Quantity output;
            if (this.TryGetValue("ReferencePosition", out output))
            {
                return output;
            }

            return null;
        }
    }
}
}
