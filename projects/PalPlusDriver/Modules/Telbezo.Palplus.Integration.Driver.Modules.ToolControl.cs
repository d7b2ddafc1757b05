using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
  /// <summary>
  /// The description name here must match the string returned by TypeName, since both identify the
  /// same model object.
  /// </summary>
  [DriverModelObjectAttribute(DriverModelObjectType.Module, "ToolControlDescription")]
  public class ToolControl : DynamicModule, IToolControl
  {
    /// <summary>
    /// These are the raw device error codes. The codes 1 to 27 form one block, and the codes from
    /// 128 upward form a second block, so there is a gap between 28 and 127.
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
      /// <summary>
      /// This name has the same value, 6, as BridgeOverCurrentLimit. Both names therefore compare
      /// equal, and a code of 6 matches either of them.
      /// </summary>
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
    /// These are the device state machine values. StartUp is -1, so the stored integer can be
    /// negative.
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
    /// These are the values reported in ToolMountingState, with 0 meaning the state is unknown.
    /// </summary>
    public enum ToolMountingStateOptions
    {
      Unknown = 0,
      MountingInProgress = 1,
      MountingFailed = 2,
      MountingSucceeded = 3
    }

    /// <summary>
    /// The constructor is internal, so instances are only created from inside this assembly.
    /// </summary>
    internal ToolControl()
    {
    }

    #region Model object attributes
    /// <summary>
    /// This is the model type name. It matches the description name given in the class attribute.
    /// </summary>
    public static string TypeName
    {
      get { return "ToolControlDescription"; }
    }

    ///<summary>
    ///   Gets the driver metadata information.
    ///</summary>
    private static DriverModelObjectAttribute Metadata
    {
      // The attribute is declared directly on this class, so the lookup always finds one entry and
      // index 0 is always present. Inherited attributes are not searched because of the false
      // argument.
      get
      {
        return typeof(ToolControl).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
      }
    }
    #endregion


    #region Quantities
    /// <summary>
    /// Activation of Information/EEPROM access
    /// </summary>
    public bool? ToolEepromAccess
    {
      // Every quantity getter follows the same rule. It returns null when TryGetValue finds no
      // value under that key, and otherwise it returns the stored value.
      get
      {
        var val = default(bool);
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
    /// Read this only when ToolMountingState has a value. A null becomes an empty string, and
    /// Enum.Parse throws on an empty string. Integer values outside the enum still parse and are
    /// returned as an unnamed number, for example 7.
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
    /// Read this only when DeviceError has a value, because a null value leads to an empty string
    /// and Enum.Parse throws. A numeric string such as "6" parses to the shared value of the two
    /// names that stand for 6.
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

    /// <summary>
    /// Read this only when DeviceState has a value, or Enum.Parse throws on the empty string. The
    /// value -1 parses to StartUp.
    /// </summary>
    public DeviceStateOptions DeviceState_Enum => (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());

    /// <summary>
    /// State of the device state machine (FSA) for control
    /// </summary>
    public int? DeviceState
    {
      get
      {
        var val = default(int);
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

    /// <summary>
    /// This is read under its own key, "CouplingCount", which is separate from the tool, NDLGD and
    /// plunger counters below.
    /// </summary>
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
      // For Quantity the miss value is null, and default(Quantity) is only used as the out
      // placeholder.
      get
      {
        var val = default(Quantity);
        return TryGetValue("PwmOut1", out val) ? val : null;
      }
    }

    /// <summary>
    /// Actual value position of pneumatic axis 1. NaN invalid, -1 axis not referenced
    /// </summary>
    public Quantity PwmAV1
    {
      // Check the value before using it as a position. NaN means the reading is invalid, and -1
      // means the axis is not referenced.
      get
      {
        var val = default(Quantity);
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

    /// <summary>
    /// Gets the current used tool coupling.
    /// </summary>
    public int? ToolCouplingCount
    {
      // Each coupling counter is paired with a Max limit read under its own key. Either value can
      // be null on its own, so check both before comparing them.
      get
      {
        var val = default(int);
        return TryGetValue("ToolCouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Gets the allowed max tool coupling count.
    /// </summary>
    public int? MaxToolCouplingCount
    {
      get
      {
        var val = default(int);
        return TryGetValue("MaxToolCouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Gets the current used NDLGD coupling.
    /// </summary>
    public int? NdlgdCouplingCount
    {
      get
      {
        var val = default(int);
        return TryGetValue("NdlgdCouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Gets the allowed max NDLGD coupling count.
    /// </summary>
    public int? MaxNdlgdCouplingCount
    {
      get
      {
        var val = default(int);
        return TryGetValue("MaxNdlgdCouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Gets the current used plunger coupling.
    /// </summary>
    public int? PlungerCouplingCount
    {
      get
      {
        var val = default(int);
        return TryGetValue("PlungerCouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Gets the allowed plunger coupling count.
    /// </summary>
    public int? MaxPlungerCouplingCount
    {
      get
      {
        var val = default(int);
        return TryGetValue("MaxPlungerCouplingCount", out val) ? (int?)val : null;
      }
    }

    /// <summary>
    /// Gets the warning level for the current coupling
    /// </summary>
    public Quantity CouplingCountWarningLevel
    {
      // The warning level is a Quantity rather than an int, so it may carry a unit or a fraction,
      // unlike the integer counters.
      get
      {
        var val = default(Quantity);
        return TryGetValue("CouplingCountWarningLevel", out val) ? val : null;
      }
    }
    #endregion

  }
}
