using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
   /// <summary>
   /// The description name here must stay identical to the one returned by TypeName and to the key
   /// the driver model uses for this module type, since both identify the same description.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.Module, "PeltierStack6DW2TDescription")]  
   public class PeltierStack6DW2T : DynamicModule, ITemperatureControlStack
   {  
       #region Internal constructors

       /// <summary>
       /// The dynamic drivers have internal default constructors. 
       /// </summary>
       internal PeltierStack6DW2T()
       {
          // Empty
       }

       #endregion

       #region Metadata

       /// <summary>
       /// Gets the module type name
       /// </summary>
       public new static String TypeName
       {
          get
          {
             // This must match the string in the DriverModelObject attribute above. The "new"
             // modifier hides the base TypeName, so callers get this value only when they use this
             // class's static member.
             return "PeltierStack6DW2TDescription";
          }
       }

       /// <summary>
       /// Gets the DriverModelObjectAttribute attached to this class.
       /// </summary>
       private static DriverModelObjectAttribute Metadata
       {
          get
          {
             // Inherited attributes are not searched, so the attribute must sit on this class
             // itself. Without it, indexing [0] on the empty array throws
             // IndexOutOfRangeException.
             return typeof(PeltierStack6DW2T).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]
                as DriverModelObjectAttribute;

          }
       }

       #endregion

       #region Attribute accessors

       /// <summary>
       /// Drawer sensors
       /// </summary>
       public Boolean? DrawerSensors
       {
          get
          {
             Boolean result;
             // Each accessor returns null when the attribute is missing or cannot be read as the
             // requested type, so callers can tell "no value" apart from false.
             if (TryGetValue("DrawerSensors", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Maximum temperature value
       /// </summary>
       public Quantity MaxTemperature
       {
          get
          {
             Quantity result;
             // Quantity is a reference type, so a missing value comes back as a plain null rather
             // than an empty Nullable.
             if (TryGetValue("MaxTemperature", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Minimum allowed temperature value
       /// </summary>
       public Quantity MinTemperature
       {
          get
          {
             Quantity result;
             if (TryGetValue("MinTemperature", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Standby temperature
       /// </summary>
       public Quantity StandbyTemperature
       {
          get
          {
             Quantity result;
             if (TryGetValue("StandbyTemperature", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Temperature control setpoint
       /// </summary>
       public Quantity TemperatureSetpoint
       {
          get
          {
             Quantity result;
             if (TryGetValue("TemperatureSetpoint", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Open closed loop control on temperature setpoint
       /// </summary>
       public Boolean? StandbyTempControl
       {
          get
          {
             Boolean result;
             if (TryGetValue("StandbyTempControl", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Actual temperature
       /// </summary>
       public Quantity ActualTemperature
       {
          get
          {
             Quantity result;
             if (TryGetValue("ActualTemperature", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Address of the device write map location
       /// </summary>
       public Int32? DeviceWriteMapId
       {
          get
          {
             Int32 result;
             // This is the raw numeric id held by the module; no range check is applied here.
             if (TryGetValue("DeviceWriteMapId", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Current status of the device.
       /// </summary>
       public DeviceErrorOptions DeviceError_Enum
       {
          get
          {
             // Read this only when DeviceError has a value; a missing value gives Enum.Parse no
             // number to parse, and it throws. Device codes 6 map to one enum value that carries
             // both BridgeOverCurrentLimit and OverCurrentOrMidVoltageError, so the name shown for
             // 6 is not a reliable way to tell them apart. A number with no named member still
             // parses and comes back as that bare value.
             return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
          }
       }



       /// <summary>
       /// Current status of the device.
       /// </summary>
       public Int32? DeviceError
       {
          get
          {
             Int32 result;
             if (TryGetValue("DeviceError", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Current drive state
       /// </summary>
       public DeviceStateOptions DeviceState_Enum
       {
          get
          {
             // Read this only when DeviceState has a value, or Enum.Parse throws. StartUp is -1,
             // so a negative code is a valid state here and not an error marker.
             return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
          }
       }



       /// <summary>
       /// Current drive state
       /// </summary>
       public Int32? DeviceState
       {
          get
          {
             Int32 result;
             if (TryGetValue("DeviceState", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Speed of the drawer open motion
       /// </summary>
       public Quantity DrawerOpenSpeed
       {
          get
          {
             Quantity result;
             if (TryGetValue("DrawerOpenSpeed", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Maximum current for the drawer open motion
       /// </summary>
       public Quantity DrawerOpenCurrent
       {
          get
          {
             Quantity result;
             if (TryGetValue("DrawerOpenCurrent", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Speed of the drawer close motion
       /// </summary>
       public Quantity DrawerCloseSpeed
       {
          get
          {
             Quantity result;
             if (TryGetValue("DrawerCloseSpeed", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Maximum current for the drawer close motion
       /// </summary>
       public Quantity DrawerCloseCurrent
       {
          get
          {
             Quantity result;
             if (TryGetValue("DrawerCloseCurrent", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Distance between the strip-holders in drawer open position
       /// </summary>
       public Quantity StripDistanceX
       {
          get
          {
             Quantity result;
             if (TryGetValue("StripDistanceX", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Peltier temperature
       /// </summary>
       public Quantity PeltierTemperature
       {
          get
          {
             Quantity result;
             if (TryGetValue("PeltierTemperature", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Actual current
       /// </summary>
       public Quantity ActualCurrent
       {
          get
          {
             Quantity result;
             if (TryGetValue("ActualCurrent", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Actual fan Speed
       /// </summary>
       public Quantity FanSpeed
       {
          get
          {
             Quantity result;
             if (TryGetValue("FanSpeed", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Offset of the temperature sensor
       /// </summary>
       public Quantity TemperatureSensorOffset
       {
          get
          {
             Quantity result;
             if (TryGetValue("TemperatureSensorOffset", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Gain of temperature sensor
       /// </summary>
       public Double? TemperatureSensorGain
       {
          get
          {
             Double result;
             // Gain is a plain number with no unit, unlike the offset above, which is a Quantity.
             if (TryGetValue("TemperatureSensorGain", out result))
                return result;
             return null;
          }
       }

       #endregion
       #region Enums
          /// <summary>
          /// Options for property: DeviceError.
		  /// </summary>
          public enum DeviceErrorOptions
          {

  
             /// <summary>
             /// None (Value: 0) 
             /// </summary>
             None = 0,
             
             /// <summary>
             /// PllNotLocked (Value: 1) 
             /// </summary>
             PllNotLocked = 1,
             
             /// <summary>
             /// ComputingTime (Value: 2) 
             /// </summary>
             ComputingTime = 2,
             
             /// <summary>
             /// I2tLimitMotorOrDrive (Value: 3) 
             /// </summary>
             I2tLimitMotorOrDrive = 3,
             
             /// <summary>
             /// CurrentLimitMotorOrDrive (Value: 4) 
             /// </summary>
             CurrentLimitMotorOrDrive = 4,
             
             /// <summary>
             /// BridgeVoltageOutOfRange (Value: 5) 
             /// </summary>
             BridgeVoltageOutOfRange = 5,
             
             /// <summary>
             /// BridgeOverCurrentLimit (Value: 6) 
             /// </summary>
             BridgeOverCurrentLimit = 6,
             
             /// <summary>
             /// OverCurrentOrMidVoltageError (Value: 6) 
             /// </summary>
             OverCurrentOrMidVoltageError = 6,
             
             /// <summary>
             /// TemperatureLimit (Value: 7) 
             /// </summary>
             TemperatureLimit = 7,
             
             /// <summary>
             /// VoltageOutOfRange (Value: 8) 
             /// </summary>
             VoltageOutOfRange = 8,
             
             /// <summary>
             /// ExternalError (Value: 9) 
             /// </summary>
             ExternalError = 9,
             
             /// <summary>
             /// NoValidTamaCodeAvailable (Value: 10) 
             /// </summary>
             NoValidTamaCodeAvailable = 10,
             
             /// <summary>
             /// InvalidPersistentParameters (Value: 11) 
             /// </summary>
             InvalidPersistentParameters = 11,
             
             /// <summary>
             /// TamaOutOfMemory (Value: 12) 
             /// </summary>
             TamaOutOfMemory = 12,
             
             /// <summary>
             /// TamaDivisionByZero (Value: 13) 
             /// </summary>
             TamaDivisionByZero = 13,
             
             /// <summary>
             /// TamaNullReference (Value: 14) 
             /// </summary>
             TamaNullReference = 14,
             
             /// <summary>
             /// TamaIndexOutOfRange (Value: 15) 
             /// </summary>
             TamaIndexOutOfRange = 15,
             
             /// <summary>
             /// TamaCorruptedState (Value: 16) 
             /// </summary>
             TamaCorruptedState = 16,
             
             /// <summary>
             /// MonitorIsNotRunning (Value: 17) 
             /// </summary>
             MonitorIsNotRunning = 17,
             
             /// <summary>
             /// InvalidEepromData (Value: 18) 
             /// </summary>
             InvalidEepromData = 18,
             
             /// <summary>
             /// EepromWriteOperationFailed (Value: 19) 
             /// </summary>
             EepromWriteOperationFailed = 19,
             
             /// <summary>
             /// SafeTorqueOffActiveWarning (Value: 20) 
             /// </summary>
             SafeTorqueOffActiveWarning = 20,
             
             /// <summary>
             /// SafeTorqueOffInconsistent (Value: 21) 
             /// </summary>
             SafeTorqueOffInconsistent = 21,
             
             /// <summary>
             /// SafeTorqueOffStartupTestFailure (Value: 22) 
             /// </summary>
             SafeTorqueOffStartupTestFailure = 22,
             
             /// <summary>
             /// SafeTorqueOffPulseTestFailure (Value: 23) 
             /// </summary>
             SafeTorqueOffPulseTestFailure = 23,
             
             /// <summary>
             /// SafeTorqueOffTemperatureLimit (Value: 24) 
             /// </summary>
             SafeTorqueOffTemperatureLimit = 24,
             
             /// <summary>
             /// PhaseShort (Value: 25) 
             /// </summary>
             PhaseShort = 25,
             
             /// <summary>
             /// MidVoltageOutOfRange (Value: 26) 
             /// </summary>
             MidVoltageOutOfRange = 26,
             
             /// <summary>
             /// PowerLinesNotOk (Value: 27) 
             /// </summary>
             PowerLinesNotOk = 27,
             
             /// <summary>
             /// HalfbridgeADefect (Value: 128) 
             /// </summary>
             HalfbridgeADefect = 128,
             
             /// <summary>
             /// HalfbridgeBDefect (Value: 129) 
             /// </summary>
             HalfbridgeBDefect = 129,
             
             /// <summary>
             /// PeltierDefect (Value: 130) 
             /// </summary>
             PeltierDefect = 130,
             
             /// <summary>
             /// FanDefect (Value: 131) 
             /// </summary>
             FanDefect = 131,
             
             /// <summary>
             /// TempSens1Defect (Value: 132) 
             /// </summary>
             TempSens1Defect = 132,
             
             /// <summary>
             /// TempSens2Defect (Value: 133) 
             /// </summary>
             TempSens2Defect = 133
          }
          /// <summary>
          /// Options for property: DeviceState.
		  /// </summary>
          public enum DeviceStateOptions
          {

  
             /// <summary>
             /// StartUp (Value: -1) 
             /// </summary>
             StartUp = -1,
             
             /// <summary>
             /// NotReadyToSwitchOn (Value: 0) 
             /// </summary>
             NotReadyToSwitchOn = 0,
             
             /// <summary>
             /// ReadyToSwitchOn (Value: 1) 
             /// </summary>
             ReadyToSwitchOn = 1,
             
             /// <summary>
             /// Operational (Value: 2) 
             /// </summary>
             Operational = 2,
             
             /// <summary>
             /// FaultReactionActive (Value: 3) 
             /// </summary>
             FaultReactionActive = 3,
             
             /// <summary>
             /// FaultPending (Value: 4) 
             /// </summary>
             FaultPending = 4
          }
       #endregion
   }  
}
