/*
 * Presents a station module's state and settings as typed, read-only properties over the value
 * store inherited from DynamicModule, and marks the class as an ITeachTarget. Integer codes such
 * as DeviceError, DeviceState, LifterPosition, CarrierPosition and CartridgeSize are read through
 * TryGetValue as nullable ints. Each of these has a companion _Enum property that turns the same
 * number into a member of one of the nested enums declared at the end of the class. The raw
 * property returns null when its key is missing, but the companion throws in that case, so check
 * the raw value first when a code may be absent.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules 
{  
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Objects;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using System;

    /// <summary>
    /// This description text must match the one TypeName returns, so edit both together.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "GSTSpeStation2Description")]
    public class GSTSpeStation2 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule,ITeachTarget
    {
        /// <summary>
        /// Internal constructor, so instances come only from code inside this assembly.
        /// </summary>
        internal GSTSpeStation2()
        {}

        public static string TypeName
        {
            get { return "GSTSpeStation2Description"; }
        }

         /// <summary>
         /// Reads this class's own DriverModelObject attribute by reflection without inherited
         /// ones. The [0] index depends on the attribute placed above the class.
         /// </summary>
         private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
         {
             get { return (typeof(GSTSpeStation2)).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
         }

         public int? MaxIndex
         {
             get
             {
                 int MaxIndex_Ref;
                 if (TryGetValue("MaxIndex", out MaxIndex_Ref))
                 { return MaxIndex_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// Nullable, so a missing map id is null rather than 0.
         /// </summary>
         public int? DeviceWriteMapId
         {
             get
             {
                 int DeviceWriteMapId_Ref;
                 if (TryGetValue("DeviceWriteMapId", out DeviceWriteMapId_Ref))
                 { return DeviceWriteMapId_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// Converts by formatting the int as decimal text and parsing that text back. For example,
         /// a stored 3 becomes "3" and then I2tLimitMotorOrDrive. Enum.Parse also accepts digits
         /// that match no member, so an unlisted code such as 200 gives an unnamed
         /// DeviceErrorOptions value instead of an error. If DeviceError is null, ToString yields
         /// no digits and Enum.Parse throws an ArgumentException.
         /// </summary>
         public DeviceErrorOptions DeviceError_Enum
         {
             get 
             { 
                 return (DeviceErrorOptions)System.Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString()); 
             }
         }

         /// <summary>
         /// This number is the input that DeviceError_Enum parses. A missing key gives null here.
         /// </summary>
         public int? DeviceError
         {
             get
             {
                 int DeviceError_Ref;
                 if (TryGetValue("DeviceError", out DeviceError_Ref))
                 { return DeviceError_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// Works the same way as DeviceError_Enum. A stored -1 becomes "-1", which parses to
         /// StartUp because Enum.Parse accepts negative numeric text.
         /// </summary>
         public DeviceStateOptions DeviceState_Enum
         {
             get 
             { 
                 return (DeviceStateOptions)System.Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString()); 
             }
         }

         public int? DeviceState
         {
             get
             {
                 int DeviceState_Ref;
                 if (TryGetValue("DeviceState", out DeviceState_Ref))
                 { return DeviceState_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// A stored 2 parses to Buttom. A number outside 0 to 2 comes back as an unnamed value,
         /// not as Unknown, because Enum.Parse does not map unlisted numbers to any member.
         /// </summary>
         public LifterPositionOptions LifterPosition_Enum
         {
             get 
             { 
                 return (LifterPositionOptions)System.Enum.Parse(typeof(LifterPositionOptions), this.LifterPosition.ToString()); 
             }
         }

         public int? LifterPosition
         {
             get
             {
                 int LifterPosition_Ref;
                 if (TryGetValue("LifterPosition", out LifterPosition_Ref))
                 { return LifterPosition_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// For example, a stored 2 gives "2" and then Waste1, not Waste2, because the members
         /// start at Unknown = 0.
         /// </summary>
         public CarrierPositionOptions CarrierPosition_Enum
         {
             get 
             { 
                 return (CarrierPositionOptions)System.Enum.Parse(typeof(CarrierPositionOptions), this.CarrierPosition.ToString()); 
             }
         }

         public int? CarrierPosition
         {
             get
             {
                 int CarrierPosition_Ref;
                 if (TryGetValue("CarrierPosition", out CarrierPosition_Ref))
                 { return CarrierPosition_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// A stored 4 parses to EMPTY. A missing CartridgeSize throws, like the other _Enum
         /// properties.
         /// </summary>
         public CartridgeSizeOptions CartridgeSize_Enum
         {
             get 
             { 
                 return (CartridgeSizeOptions)System.Enum.Parse(typeof(CartridgeSizeOptions), this.CartridgeSize.ToString()); 
             }
         }

         public int? CartridgeSize
         {
             get
             {
                 int CartridgeSize_Ref;
                 if (TryGetValue("CartridgeSize", out CartridgeSize_Ref))
                 { return CartridgeSize_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// The three vial-type references are read under separate keys, one for each position, and
         /// each one may be null on its own.
         /// </summary>
         public IModuleReference Pos1VialType
         {
             get
             {
                 IModuleReference Pos1VialType_Ref;
                 if (TryGetValue("Pos1VialType", out Pos1VialType_Ref))
                 { return Pos1VialType_Ref; }
                    
                 return null;
             }
         }

         public IModuleReference Pos2VialType
         {
             get
             {
                 IModuleReference Pos2VialType_Ref;
                 if (TryGetValue("Pos2VialType", out Pos2VialType_Ref))
                 { return Pos2VialType_Ref; }
                    
                 return null;
             }
         }

         public IModuleReference Pos3VialType
         {
             get
             {
                 IModuleReference Pos3VialType_Ref;
                 if (TryGetValue("Pos3VialType", out Pos3VialType_Ref))
                 { return Pos3VialType_Ref; }
                    
                 return null;
             }
         }

         
        /// <summary>
        /// Codes fall into two blocks, 0 to 27 and 128 to 139, and both None at 0 and NoError at
        /// 128 are defined.
        /// </summary>
        public enum DeviceErrorOptions : int
        {
            None = 0,
            PllNotLocked = 1,
            ComputingTime = 2,
            I2tLimitMotorOrDrive = 3,
            CurrentLimitMotorOrDrive = 4,
            BridgeVoltageOutOfRange = 5,
            BridgeOverCurrentLimit = 6,
            /// <summary>
            /// Shares the value 6 with BridgeOverCurrentLimit, so the two names are the same value.
            /// A parsed 6 compares equal to both, and ToString may show either name.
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
            NoError = 128,
            CartridgeMotorTimeout = 129,
            CartridgeMotorCurrentToHigh = 130,
            DirectionChangeMotorTimeout = 131,
            DirectionChangeMotorCurrentToHigh = 132,
            CarrierMotorTimeout = 133,
            CarrierMotorCurrentToHigh = 134,
            CarrierTrapNotLocked = 135,
            CarrierTrapNotUnlocked = 136,
            TooManyCarrierPositionLightBarriersBlocked = 137,
            TooManyDirectionChangePositionLightBarriersBlocked = 138,
            TooManyLifterPositionLightBarriersBlocked = 139,
        }
               
        /// <summary>
        /// StartUp is -1, so DeviceState can carry a negative code, and the int underlying type
        /// holds it.
        /// </summary>
        public enum DeviceStateOptions : int
        {
            StartUp = - 1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }
               
        public enum LifterPositionOptions : int
        {
            Unknown = 0,
            Top = 1,
            Buttom = 2,
        }
               
        /// <summary>
        /// Only 0 to 3 have names here, and the property above parses any other number to an
        /// unnamed value.
        /// </summary>
        public enum CarrierPositionOptions : int
        {
            Unknown = 0,
            Elute = 1,
            Waste1 = 2,
            Waste2 = 3,
        }
               
        public enum CartridgeSizeOptions : int
        {
            NONE = 0,
            ML1 = 1,
            ML3 = 2,
            ML6 = 3,
            EMPTY = 4,
        }
               
	}
}
