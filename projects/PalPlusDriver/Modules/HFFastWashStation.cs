/*
 * Registers this module object as HFFastWashStationDescription and exposes the same settings,
 * error and state members as the fast wash station class, plus two numbered pairs of flow factor
 * and rinse duration defaults. Each getter reads a fixed key through DynamicModule.TryGetValue. On
 * a failed lookup, the integer and string getters return null and the Quantity getters return
 * default(Quantity). DeviceError_Enum and DeviceState_Enum take their results from the raw
 * DeviceError and DeviceState getters by turning each integer into text and parsing it.
 */
using System;

using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "HFFastWashStationDescription" )]
	public partial class HFFastWashStation : DynamicModule, IFastWashStation, IWashStation, IPumpModule, ITeachTarget, IMoveTarget, IWashSource, IWasteTarget
	{
		internal HFFastWashStation ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "HFFastWashStationDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Takes element 0 of the DriverModelObjectAttribute instances on this class. With no
			// such attribute, the indexing throws IndexOutOfRangeException.
			get { return ( typeof (  HFFastWashStation ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
		}

		public String Type 
		{
			get 
			{
				String value;
				if ( base . TryGetValue ( "Type" ,
					out value ) )
					return value ;
				return default(String ) ;
			}
		}

		public Int32? WashVialCount 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "WashVialCount" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		/// <summary>
		/// The new modifier hides an inherited MaxIndex, so reading through a DynamicModule
		/// reference bypasses this getter.
		/// </summary>
		public new Int32? MaxIndex 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "MaxIndex" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		public Int32? DeviceWriteMapId 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "DeviceWriteMapId" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		/// <summary>
		/// Codes 28 through 127 have no named member here, and the value 6 carries two names,
		/// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError, which compare equal.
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
			HalfbridgeDefect = 128,
			Pump1Defect = 129,
			Pump2Defect = 130,
			HalfbridgeMaxSetVoltageExceeded = 131,
		}
		public DeviceErrorOptions DeviceError_Enum 
		{
			get 
			{
				// The nullable code is turned into text and parsed back: 130 gives Pump2Defect,
				// and an unnamed number such as 40 parses without error to an undefined enum
				// value. A null DeviceError gives empty text, which Enum.Parse rejects with
				// ArgumentException.
				return (DeviceErrorOptions) Enum . Parse ( typeof ( DeviceErrorOptions ) , DeviceError . ToString ( ) ) ;
			}
		}

		public Int32? DeviceError 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "DeviceError" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		public enum DeviceStateOptions 
		{
			StartUp = -1,
			NotReadyToSwitchOn = 0,
			ReadyToSwitchOn = 1,
			Operational = 2,
			FaultReactionActive = 3,
			FaultPending = 4,
		}
		public DeviceStateOptions DeviceState_Enum 
		{
			get 
			{
				// Uses the same conversion as DeviceError_Enum: -1 yields StartUp and 4 yields
				// FaultPending, and a null DeviceState throws ArgumentException.
				return (DeviceStateOptions) Enum . Parse ( typeof ( DeviceStateOptions ) , DeviceState . ToString ( ) ) ;
			}
		}

		public Int32? DeviceState 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "DeviceState" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		/// <summary>
		/// Returns default(Quantity) instead of null when the key is absent. The 1 and 2 suffixes
		/// select separate stored keys, and reading one never falls back to the other.
		/// </summary>
		public Quantity DefaultFlowFactor1 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "DefaultFlowFactor1" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity DefaultFlowFactor2 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "DefaultFlowFactor2" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity DefaultRinseDuration1 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "DefaultRinseDuration1" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity DefaultRinseDuration2 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "DefaultRinseDuration2" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

	}
}
