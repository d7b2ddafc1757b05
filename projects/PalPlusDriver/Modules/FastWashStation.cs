/*
 * Registers this module object as FastWashStationDescription and exposes its stored settings and
 * device status as read-only properties. Each getter reads one fixed string key through
 * DynamicModule.TryGetValue and returns null when the lookup fails. DeviceError and DeviceState
 * return raw integers. The two _Enum properties build on those getters: they turn each integer
 * into text and parse it into the nested enum.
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
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "FastWashStationDescription" )]
	public partial class FastWashStation : DynamicModule, IFastWashStation, IWashStation, IPumpModule, ITeachTarget, IMoveTarget, IWashSource, IWasteTarget
	{
		internal FastWashStation ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "FastWashStationDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Takes element 0 of the DriverModelObjectAttribute instances found on this class. If
			// none is present, the indexing throws IndexOutOfRangeException.
			get { return ( typeof (  FastWashStation ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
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
		/// The new modifier hides an inherited MaxIndex, so the result depends on the static type
		/// of the reference used to read it.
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
		/// BridgeOverCurrentLimit and OverCurrentOrMidVoltageError share the value 6, so a raw 6
		/// compares equal to either name, but turning it back into text yields only one of them.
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
				// Turns the nullable code into text and parses it back. A defined code maps by
				// number, so 129 becomes Pump1Defect, and an undefined number such as 50 still
				// parses to an unnamed enum value instead of failing. When DeviceError is null,
				// the text is empty and Enum.Parse throws ArgumentException.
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
				// Uses the same conversion as DeviceError_Enum: -1 parses to StartUp and 2 to
				// Operational, and a null DeviceState makes Enum.Parse throw ArgumentException.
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

	}
}
