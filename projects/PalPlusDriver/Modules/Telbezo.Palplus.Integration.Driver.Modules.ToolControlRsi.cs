/*
 * Exposes device and tool readings as read-only, nullable properties on top of DynamicModule,
 * which holds the values. Each property looks up its value by a string key through TryGetValue and
 * returns null when the lookup fails, so a missing reading is distinct from false or zero. The
 * *_Enum properties read the matching integer property and turn its text into a nested enum. Only
 * code in this assembly can create instances, and the attribute registers the class as a module
 * model object.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
  /// <summary>
  /// TypeName below returns this same description name as a separate literal, so a rename must
  /// change both.
  /// </summary>
  [DriverModelObjectAttribute(DriverModelObjectType.Module, "ToolControlRsiDescription")]
  public class ToolControlRsi : DynamicModule, IToolControl
  {
    /// <summary>
    /// Codes 0 to 27 and 128 to 147 are named. Code 6 has two names, so a parsed 6 equals both
    /// members and its ToString may show either; compare by value rather than by name.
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
      Halfbridge1Defect = 128,
      Halfbridge2Defect = 129,
      Halfbridge3Defect = 130,
      Halfbridge4Defect = 131,
      ImpedanceHB1OutOfRange = 132,
      ImpedanceHB2OutOfRange = 133,
      ImpedanceHB3OutOfRange = 134,
      ImpedanceHB4OutOfRange = 135,
      TempSens1Defect = 136,
      TempSens2Defect = 137,
      IoExpanderCommError = 138,
      ToolEepromWriteOperationFailed = 139,
      InvalidToolEepromData = 140,
      SmartInterfaceError = 141,
      Halfbridge1CurrentLimitExceeded = 142,
      Halfbridge2CurrentLimitExceeded = 143,
      Halfbridge3CurrentLimitExceeded = 144,
      Halfbridge4CurrentLimitExceeded = 145,
      HalfbridgeTotalCurrentLimitExceeded = 146,
      HalfbridgeTotalI2tLimitExceeded = 147
    }

    /// <summary>
    /// StartUp is the only negative member, so a DeviceState of -1 parses to StartUp through
    /// DeviceState_Enum.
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

    public enum ToolMountingStateOptions
    {
      Unknown = 0,
      MountingInProgress = 1,
      MountingFailed = 2,
      MountingSucceeded = 3
    }

    /// <summary>
    /// Internal, so only code in this assembly can create the module.
    /// </summary>
    internal ToolControlRsi()
    {
    }

    #region Model object attributes
    public static string TypeName
    {
      get { return "ToolControlRsiDescription"; }
    }

    ///<summary>
    ///   Gets the driver metadata information.
    ///</summary>
    private static DriverModelObjectAttribute Metadata
    {
      get
      {
        // With inherit set to false, GetCustomAttributes returns only attributes declared on this
        // class; element 0 relies on the attribute above the class, and without it the indexer
        // throws IndexOutOfRangeException.
        return typeof(ToolControlRsi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
      }
    }
    #endregion


    #region Quantities
    /// <summary>
    /// Activation of Information/EEPROM access
    /// </summary>
    public bool? ToolEepromAccess
    {
      get
      {
        var val = default(bool);
        // TryGetValue looks up the stored value by its key; on success the bool is wrapped, and on
        // failure null is returned instead of the default false.
        return TryGetValue("ToolEepromAccess", out val) ? (bool?)val : null;
      }
    }

    public bool? HasSmartInterface
    {
      get
      {
        var val = default(bool);
        return TryGetValue("HasSmartInterface", out val) ? (bool?)val : null;
      }
    }

    /// <summary>
    /// Parses the text of ToolMountingState: 3 becomes "3" and then MountingSucceeded. A number
    /// with no member, such as 9, still parses to an unnamed enum value. When ToolMountingState is
    /// null, Enum.Parse throws ArgumentException, so check the integer property first.
    /// </summary>
    public ToolMountingStateOptions ToolMountingState_Enum => (ToolMountingStateOptions) Enum.Parse(typeof(ToolMountingStateOptions), ToolMountingState.ToString());

    /// <summary>
    /// Flag if the tool is properly mounted or not
    /// </summary>
    public int? ToolMountingState
    {
      get
      {
        var val = default(int);
        return TryGetValue("ToolMountingState", out val) ? (int?)val : null;
      }
    }

    public int? DeviceWriteMapId
    {
      get
      {
        var val = default(int);
        return TryGetValue("DeviceWriteMapId", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Uses the same parsing as ToolMountingState_Enum: a DeviceError of 142 gives
    /// Halfbridge1CurrentLimitExceeded, and 6 gives the value shared by two member names.
    /// </summary>
    public DeviceErrorOptions DeviceError_Enum => (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());

    /// <summary>
    /// Defines error setup of device (error class error)
    /// </summary>
    public int? DeviceError
    {
      get
      {
        var val = default(int);
        return TryGetValue("DeviceError", out val) ? (int?)val : null;
      }
    }

    public DeviceStateOptions DeviceState_Enum => (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());

    /// <summary>
    /// State of the device state machine (FSA) for control
    /// </summary>
    public int? DeviceState
    {
      get
      {
        var val = default(int);
        // Each access queries the store again, so separate reads of DeviceState and
        // DeviceState_Enum can disagree if the stored state changes between them.
        return TryGetValue("DeviceState", out val) ? (int?)val : null;
      }
    }

    public bool? ToolPresent
    {
      get
      {
        var val = default(bool);
        return TryGetValue("ToolPresent", out val) ? (bool?)val : null;
      }
    }

    public bool? ToolNotIdentified
    {
      get
      {
        var val = default(bool);
        return TryGetValue("ToolNotIdentified", out val) ? (bool?)val : null;
      }
    }

    public bool? HallSensorCovered
    {
      get
      {
        var val = default(bool);
        return TryGetValue("HallSensorCovered", out val) ? (bool?)val : null;
      }
    }

    public int? ToolWriteMapId
    {
      get
      {
        var val = default(int);
        return TryGetValue("ToolWriteMapId", out val) ? (int?)val : null;
      }
    }

    public int? CouplingCount
    {
      get
      {
        var val = default(int);
        return TryGetValue("CouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Setpoint of pneumatic axis 1
    /// </summary>
    public Quantity PwmOut1
    {
      get
      {
        var val = default(Quantity);
        // Quantity values pass through as returned, and null means the key was not found. Each key
        // literal equals its property name.
        return TryGetValue("PwmOut1", out val) ? val : null;
      }
    }

    /// <summary>
    /// Actual value position of pneumatic axis 1. NaN invalid, -1 axis not referenced
    /// </summary>
    public Quantity PwmAV1
    {
      get
      {
        var val = default(Quantity);
        // NaN and -1 stay inside the Quantity unchanged. Nothing here filters them, so callers
        // must test for them before using the position.
        return TryGetValue("PwmAV1", out val) ? val : null;
      }
    }

    /// <summary>
    /// Setpoint of pneumatic axis 2
    /// </summary>
    public Quantity PwmOut2
    {
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmOut2", out val) ? val : null;
      }
    }

    /// <summary>
    /// Actual value position of pneumatic axis 2. NaN invalid, -1 axis not referenced
    /// </summary>
    public Quantity PwmAV2
    {
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmAV2", out val) ? val : null;
      }
    }

    /// <summary>
    /// Setpoint of pneumatic axis 3
    /// </summary>
    public Quantity PwmOut3
    {
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmOut3", out val) ? val : null;
      }
    }

    /// <summary>
    /// Actual value position of pneumatic axis 3. NaN invalid, -1 axis not referenced
    /// </summary>
    public Quantity PwmAV3
    {
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmAV3", out val) ? val : null;
      }
    }

    /// <summary>
    /// Setpoint of pneumatic axis 4
    /// </summary>
    public Quantity PwmOut4
    {
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmOut4", out val) ? val : null;
      }
    }

    /// <summary>
    /// Actual value position of pneumatic axis 4. NaN invalid, -1 axis not referenced
    /// </summary>
    public Quantity PwmAV4
    {
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmAV4", out val) ? val : null;
      }
    }
    #endregion

  }
}
