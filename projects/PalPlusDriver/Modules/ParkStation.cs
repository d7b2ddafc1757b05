using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
   /// <summary>
   /// The description name here must stay identical to the one returned by TypeName and to the key
   /// the driver model uses for this module type.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.Module, "ParkStationDescription")]  
   public class ParkStation : DynamicModule, IParkStation
   {  
       #region Internal constructors

       /// <summary>
       /// The dynamic drivers have internal default constructors. 
       /// </summary>
       internal ParkStation()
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
             return "ParkStationDescription";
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
             // itself, or indexing [0] throws.
             return typeof(ParkStation).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]
                as DriverModelObjectAttribute;

          }
       }

       #endregion

       #region Attribute accessors

       /// <summary>
       /// Address of the device write map location
       /// </summary>
       public Int32? DeviceWriteMapId
       {
          get
          {
             Int32 result;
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
             // Read this only when DeviceError has a value, or Enum.Parse throws. This enum stops
             // at 27 and has no 128 to 133 members, unlike the Peltier stacks, so those codes come
             // back unnamed. Code 6 has two names that share one value.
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
             // Read this only when DeviceState has a value, or Enum.Parse throws. A value of -1
             // means StartUp.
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
       /// True means that tool eeprom data was successfully read.
       /// </summary>
       public Boolean? ToolEepromAccess
       {
          get
          {
             Boolean result;
             // A null result means the flag was not reported; it does not mean the read failed.
             if (TryGetValue("ToolEepromAccess", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Mapping id in device write map which should be set with the platform monitors
       /// When attaching to a tool this should be the device write map id of the tool and when
       /// attaching to a car this should be the device write map id of the car board.
       /// This attribute is here to give this information also to the hosts which don't want
       /// to deal that much with low level details.
       /// </summary>
       public Int32? ToolWriteMapId
       {
          get
          {
             Int32 result;
             // This is a separate id from DeviceWriteMapId above. It names the target that the
             // monitors write to, a tool or a car board.
             if (TryGetValue("ToolWriteMapId", out result))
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
             PowerLinesNotOk = 27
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
