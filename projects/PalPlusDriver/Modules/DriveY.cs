/*
 * Gives a read-only, typed view of one drive module's values, which sit in the DynamicModule base
 * and are looked up by string key. The class attribute and TypeName carry the same descriptor
 * string, which ties this class to its module description. Each property getter follows one
 * pattern: it asks base.TryGetValue<T> for a key, returns the value if found and null if not.
 * Callers must therefore treat any reading as possibly absent. DeviceError and DeviceState each
 * also have an _Enum companion that turns the raw integer into a named option through Enum.Parse,
 * and these need the raw value to be present.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
  using System;
  using Implementation.Objects.Definitions;
  using Implementation.Objects.Modules;
  using Telbezo.Palplus.Integration.Driver.Entities;
  
  /// <summary>
  /// The descriptor string here matches the literal returned by TypeName, and Metadata reads this
  /// attribute back by reflection.
  /// </summary>
  [DriverModelObject(DriverModelObjectType.Module, "DriveYDescription")]
  internal class DriveY : DynamicModule
  {
    /// <summary>
    /// Internal, so only code inside this assembly can create instances. The body is empty because
    /// every property reads from the base class store rather than from fields of its own.
    /// </summary>
    internal DriveY()
    {
    }
    
    /// <summary>
    /// Returns a literal rather than reading the attribute, so a change to the attribute's
    /// descriptor needs the same change here.
    /// </summary>
    public static string TypeName
    {
      get { return "DriveYDescription"; }
    }
    
    private static DriverModelObjectAttribute Metadata
    {
      get
      {
        // inherit is false, so only an attribute placed directly on this class is found. Index 0
        // is valid because the class carries one DriverModelObjectAttribute.
        return typeof(DriveY).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
      }
    }
    #region TypeEnums
    #endregion
    #region Properties
    #region DeviceWriteMapId
    /// <summary>
    /// Each getter passes a literal key string to the base store. The key equals the property name
    /// here, but renaming the property does not rename the key.
    /// </summary>
    public System.Int32? DeviceWriteMapId
    {
      get
      {
        System.Int32 value;
        // When TryGetValue returns false, the out value is ignored and null is returned, so a
        // missing reading stays distinct from a stored 0.
        if (base.TryGetValue<System.Int32>("DeviceWriteMapId", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region DeviceError
    /// <summary>
    /// Codes 0 to 27 are consecutive, with 6 named twice, and 128 stands apart. Enum.Parse accepts
    /// any numeric string, so a code such as 29 becomes an unnamed DeviceErrorOptions value rather
    /// than an error.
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
      /// Shares 6 with BridgeOverCurrentLimit, so a device code of 6 compares equal to both names.
      /// Which of the two ToString prints is not fixed by the enum.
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
      /// <summary>
      /// The only code above 27, so raw codes 28 to 127 have no name in this enum.
      /// </summary>
      EncoderMagneticLevelOutOfRange = 128
    }
    
    public DeviceErrorOptions DeviceError_Enum
    {
      get
      {
        // Formats the nullable integer as text and parses it back. For example, DeviceError 7
        // becomes "7", which parses to TemperatureLimit. A null DeviceError formats as an empty
        // string, which Enum.Parse rejects with an exception, so check DeviceError before reading
        // this property.
        return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
      }
    }
    
    public System.Int32? DeviceError
    {
      get
      {
        System.Int32 value;
        // DeviceError_Enum is built on this getter, so both properties always reflect the same
        // stored key.
        if (base.TryGetValue<System.Int32>("DeviceError", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region DeviceState
    public enum DeviceStateOptions
    {
      /// <summary>
      /// StartUp is -1, so the raw state can be negative. Parsing "-1" yields StartUp.
      /// </summary>
      StartUp = -1,
      NotReadyToSwitchOn = 0,
      ReadyToSwitchOn = 1,
      Operational = 2,
      FaultReactionActive = 3,
      FaultPending = 4
    }
    
    public DeviceStateOptions DeviceState_Enum
    {
      get
      {
        // Works like DeviceError_Enum: DeviceState 2 gives "2" and parses to Operational. A state
        // of 9 gives an unnamed value, and a null state gives an empty string that Enum.Parse
        // rejects.
        return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
      }
    }
    
    public System.Int32? DeviceState
    {
      get
      {
        System.Int32 value;
        if (base.TryGetValue<System.Int32>("DeviceState", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region DynRedFactor
    public Quantity DynRedFactor
    {
      get
      {
        Quantity value;
        // Quantity is returned as the stored object itself, or null when the key is absent, with
        // no Nullable wrapper as the value-type getters use.
        if (base.TryGetValue<Quantity>("DynRedFactor", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region IsCalibrated
    public System.Boolean? IsCalibrated
    {
      get
      {
        System.Boolean value;
        // A nullable Boolean has three outcomes. A test written as IsCalibrated == true treats an
        // absent value the same as false.
        if (base.TryGetValue<System.Boolean>("IsCalibrated", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region IsHomed
    public System.Boolean? IsHomed
    {
      get
      {
        System.Boolean value;
        if (base.TryGetValue<System.Boolean>("IsHomed", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region ActualPosition
    public Quantity ActualPosition
    {
      get
      {
        Quantity value;
        // No unit or range check happens here; the getter returns whatever Quantity the store
        // holds for the key.
        if (base.TryGetValue<Quantity>("ActualPosition", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region PositionErrorLimit
    public Quantity PositionErrorLimit
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("PositionErrorLimit", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region ReferencePosition
    public Quantity ReferencePosition
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("ReferencePosition", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region EncoderIndexPosition
    public Quantity EncoderIndexPosition
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("EncoderIndexPosition", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region CollRetrDist
    public Quantity CollRetrDist
    {
      get
      {
        Quantity value;
        // Abbreviated keys such as this one are passed verbatim, so they must be spelled exactly
        // as the store spells them.
        if (base.TryGetValue<Quantity>("CollRetrDist", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region CollRetrVel
    public Quantity CollRetrVel
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("CollRetrVel", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region AxisLength
    public Quantity AxisLength
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("AxisLength", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region CheckAxisLimit
    public System.Boolean? CheckAxisLimit
    {
      get
      {
        System.Boolean value;
        // Read only as a flag. This class never compares ActualPosition against UpperAxisLimit or
        // LowerAxisLimit itself.
        if (base.TryGetValue<System.Boolean>("CheckAxisLimit", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region VelocityMax
    public Quantity VelocityMax
    {
      get
      {
        Quantity value;
        // The maximum values are only reported. No getter in this class clamps or checks any other
        // value against them.
        if (base.TryGetValue<Quantity>("VelocityMax", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region AccelerationMax
    public Quantity AccelerationMax
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("AccelerationMax", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region DecelerationMax
    public Quantity DecelerationMax
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("DecelerationMax", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region JerkMax
    public Quantity JerkMax
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("JerkMax", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region HomeDetCurr
    public Quantity HomeDetCurr
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("HomeDetCurr", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region HomeSpd
    public Quantity HomeSpd
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("HomeSpd", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region GearTransmissionRatio
    public System.Double? GearTransmissionRatio
    {
      get
      {
        System.Double value;
        // Doubles are returned as stored. None of the Quantity getters applies this ratio or the
        // conversion factors below, so any scaling is left to the caller.
        if (base.TryGetValue<System.Double>("GearTransmissionRatio", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region LengthConversionFactor
    public System.Double? LengthConversionFactor
    {
      get
      {
        System.Double value;
        if (base.TryGetValue<System.Double>("LengthConversionFactor", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region VelocityConversionFactor
    public System.Double? VelocityConversionFactor
    {
      get
      {
        System.Double value;
        if (base.TryGetValue<System.Double>("VelocityConversionFactor", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region AccelerationConversionFactor
    public System.Double? AccelerationConversionFactor
    {
      get
      {
        System.Double value;
        if (base.TryGetValue<System.Double>("AccelerationConversionFactor", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region JerkConversionFactor
    public System.Double? JerkConversionFactor
    {
      get
      {
        System.Double value;
        if (base.TryGetValue<System.Double>("JerkConversionFactor", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region IdxToEdgeTol
    public Quantity IdxToEdgeTol
    {
      get
      {
        Quantity value;
        // Like the other Quantity getters, this yields null when the key is unset, not a zero
        // tolerance.
        if (base.TryGetValue<Quantity>("IdxToEdgeTol", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region UpperAxisLimit
    public Quantity UpperAxisLimit
    {
      get
      {
        Quantity value;
        // Each limit is read on its own. Nothing here checks that LowerAxisLimit lies below
        // UpperAxisLimit, and either one may be null while the other is set.
        if (base.TryGetValue<Quantity>("UpperAxisLimit", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #region LowerAxisLimit
    public Quantity LowerAxisLimit
    {
      get
      {
        Quantity value;
        if (base.TryGetValue<Quantity>("LowerAxisLimit", out value))
        {
          return value;
        }
        else
        {
          return null;
        }
      }
    }
    #endregion
    #endregion
  }
}
