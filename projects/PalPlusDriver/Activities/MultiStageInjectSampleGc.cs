using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Type safe activity
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Activity, "MultiStageInjectSampleGc")]
	public class MultiStageInjectSampleGc : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public MultiStageInjectSampleGc(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal MultiStageInjectSampleGc(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public MultiStageInjectSampleGc()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "MultiStageInjectSampleGc"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(MultiStageInjectSampleGc).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        /// <summary>
        /// What instrument will inject
        /// </summary>
		public IModuleReference Injector
		{
			// The getter returns null whenever the lookup fails, so callers cannot tell an unset
			// Injector from one that has no module reference stored. The key string must match the
			// name used by Injector_Definition.
			get { 
				IModuleReference val;
				if (base.TryGetValue<IModuleReference>("Injector", out val))
					return val;
				return null;
			}
			// The value is written under the literal key "Injector". Renaming the key here without
			// renaming it in the getter and the definition lookup splits the parameter into two
			// entries.
			set { base["Injector"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Injector parameter
		/// </summary>
		public IParameterDefinition Injector_Definition { get { return Definition.GetParameterDefinition("Injector"); } }
        
        /// <summary>
        /// Module to monitor injected signal
        /// </summary>
		public IModuleReference InjectedSignal
		{
			// The getter returns null whenever the lookup fails, just as it does for Injector.
			get { 
				IModuleReference val;
				if (base.TryGetValue<IModuleReference>("InjectedSignal", out val))
					return val;
				return null;
			}
			// This must stay the same key as the getter and InjectedSignal_Definition use.
			set { base["InjectedSignal"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the InjectedSignal parameter
		/// </summary>
		public IParameterDefinition InjectedSignal_Definition { get { return Definition.GetParameterDefinition("InjectedSignal"); } }
        
        /// <summary>
        /// Syringe Volume for phase 1
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase1Volume
		{
			// The getter gives null rather than a default Quantity when Phase1Volume is absent, so
			// callers must check it before using it.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase1Volume", out val))
					return val;
				return null;
			}
			// The Quantity is stored as given under "Phase1Volume". No unit or range check happens
			// here.
			set { base["Phase1Volume"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase1Volume parameter
		/// </summary>
		public IParameterDefinition Phase1Volume_Definition { get { return Definition.GetParameterDefinition("Phase1Volume"); } }
        
        /// <summary>
        /// The Flow Rate for Phase 1
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase1FlowRate
		{
			// The getter returns null if Phase1FlowRate was never set or the lookup fails.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase1FlowRate", out val))
					return val;
				return null;
			}
			// This key must match Phase1FlowRate_Definition's lookup name.
			set { base["Phase1FlowRate"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase1FlowRate parameter
		/// </summary>
		public IParameterDefinition Phase1FlowRate_Definition { get { return Definition.GetParameterDefinition("Phase1FlowRate"); } }
        
        /// <summary>
        /// Penetration Depth for Phase 1
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase1PenetrationDepth
		{
			// The getter returns null when Phase1PenetrationDepth is absent, and callers must
			// handle that.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase1PenetrationDepth", out val))
					return val;
				return null;
			}
			// The value is stored without range checking. Any limits live in the parameter
			// definition, not here.
			set { base["Phase1PenetrationDepth"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase1PenetrationDepth parameter
		/// </summary>
		public IParameterDefinition Phase1PenetrationDepth_Definition { get { return Definition.GetParameterDefinition("Phase1PenetrationDepth"); } }
        
        /// <summary>
        /// How fast the plunger moves
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase1PenetrationSpeed
		{
			// The getter returns null when the lookup fails. Despite the summary, the key is a
			// penetration speed for phase 1.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase1PenetrationSpeed", out val))
					return val;
				return null;
			}
			// The value is written under "Phase1PenetrationSpeed", the same literal the getter and
			// definition use.
			set { base["Phase1PenetrationSpeed"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase1PenetrationSpeed parameter
		/// </summary>
		public IParameterDefinition Phase1PenetrationSpeed_Definition { get { return Definition.GetParameterDefinition("Phase1PenetrationSpeed"); } }
        
        /// <summary>
        /// The Flow Rate for Phase 2
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase2FlowRate
		{
			// There is no Phase2Volume or Phase2PenetrationDepth property, only this flow rate for
			// phase 2. The getter returns null when the value is unset.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase2FlowRate", out val))
					return val;
				return null;
			}
			// This key must stay identical to the one read above.
			set { base["Phase2FlowRate"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase2FlowRate parameter
		/// </summary>
		public IParameterDefinition Phase2FlowRate_Definition { get { return Definition.GetParameterDefinition("Phase2FlowRate"); } }
        
        /// <summary>
        /// Syringe Volume for phase 3
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase3Volume
		{
			// The getter returns null when Phase3Volume is absent.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase3Volume", out val))
					return val;
				return null;
			}
			// The value is stored under "Phase3Volume" with no validation here.
			set { base["Phase3Volume"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase3Volume parameter
		/// </summary>
		public IParameterDefinition Phase3Volume_Definition { get { return Definition.GetParameterDefinition("Phase3Volume"); } }
        
        /// <summary>
        /// The Flow Rate for Phase 3
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase3FlowRate
		{
			// The getter returns null when Phase3FlowRate is absent.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase3FlowRate", out val))
					return val;
				return null;
			}
			// This key must match Phase3FlowRate_Definition.
			set { base["Phase3FlowRate"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase3FlowRate parameter
		/// </summary>
		public IParameterDefinition Phase3FlowRate_Definition { get { return Definition.GetParameterDefinition("Phase3FlowRate"); } }
        
        /// <summary>
        /// Penetration Depth for Phase 3
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity Phase3PenetrationDepth
		{
			// The getter returns null when Phase3PenetrationDepth is absent.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Phase3PenetrationDepth", out val))
					return val;
				return null;
			}
			// The value is stored under "Phase3PenetrationDepth" with no checks.
			set { base["Phase3PenetrationDepth"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Phase3PenetrationDepth parameter
		/// </summary>
		public IParameterDefinition Phase3PenetrationDepth_Definition { get { return Definition.GetParameterDefinition("Phase3PenetrationDepth"); } }
        
        /// <summary>
        /// What to wait for before starting the inject
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PreDelay
		{
			// The getter returns null when PreDelay was not set. Callers must not assume a zero
			// delay.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PreDelay", out val))
					return val;
				return null;
			}
			// This key must match PreDelay_Definition's name.
			set { base["PreDelay"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the PreDelay parameter
		/// </summary>
		public IParameterDefinition PreDelay_Definition { get { return Definition.GetParameterDefinition("PreDelay"); } }
        
        /// <summary>
        /// What to wait for after the inject
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PostDelay
		{
			// The getter returns null when PostDelay was not set.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PostDelay", out val))
					return val;
				return null;
			}
			// This key must match PostDelay_Definition's name.
			set { base["PostDelay"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the PostDelay parameter
		/// </summary>
		public IParameterDefinition PostDelay_Definition { get { return Definition.GetParameterDefinition("PostDelay"); } }
        
        /// <summary>
        /// Other wait time used to calculate the timer
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity WaitTime
		{
			// The getter returns null when WaitTime is absent.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("WaitTime", out val))
					return val;
				return null;
			}
			// The value is stored under "WaitTime" as given.
			set { base["WaitTime"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the WaitTime parameter
		/// </summary>
		public IParameterDefinition WaitTime_Definition { get { return Definition.GetParameterDefinition("WaitTime"); } }
        
        /// <summary>
        /// How long to add to the Wait Timer/Timeout
        /// </summary>
		public Telbezo.Palplus.Integration.Driver.Entities.Quantity TimerTolerance
		{
			// The getter returns null when TimerTolerance is absent.
			get { 
				Telbezo.Palplus.Integration.Driver.Entities.Quantity val;
				if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("TimerTolerance", out val))
					return val;
				return null;
			}
			// This key must match TimerTolerance_Definition's name.
			set { base["TimerTolerance"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the TimerTolerance parameter
		/// </summary>
		public IParameterDefinition TimerTolerance_Definition { get { return Definition.GetParameterDefinition("TimerTolerance"); } }
        
        /// <summary>
        /// The timeout that was calculated for the operation
        /// </summary>
		public int? Timer
		{
			// A plain int is read, so a failed lookup yields null through the nullable return
			// instead of zero.
			get { 
				int val;
				if (base.TryGetValue<int>("Timer", out val))
					return val;
				return null;
			}
			// Assigning null passes null to the store rather than removing the key, as far as this
			// code shows.
			set { base["Timer"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Timer parameter
		/// </summary>
		public IParameterDefinition Timer_Definition { get { return Definition.GetParameterDefinition("Timer"); } }
        
        /// <summary>
        /// The wait timer  maintained by the driver
        /// </summary>
		public int? WaitTimer
		{
			// The getter works the same way as Timer: a failed lookup gives null, not zero.
			get { 
				int val;
				if (base.TryGetValue<int>("WaitTimer", out val))
					return val;
				return null;
			}
			// This key must match WaitTimer_Definition's name.
			set { base["WaitTimer"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the WaitTimer parameter
		/// </summary>
		public IParameterDefinition WaitTimer_Definition { get { return Definition.GetParameterDefinition("WaitTimer"); } }
        
        /// <summary>
        /// Phase of the process
        /// </summary>
		public InjectedSignalModeOptions InjectedSignalMode_Enum
		{
			// This getter goes through the nullable InjectedSignalMode. When that value is unset,
			// Enum.Parse throws instead of returning a default. A stored number outside 0 to 2
			// parses to an undefined enum value rather than failing.
			get { return (InjectedSignalModeOptions)Enum.Parse(typeof(InjectedSignalModeOptions), InjectedSignalMode.ToString()); }
			// The enum is stored as its int value, so the numbering PreInject=0, PlungerUp=1,
			// PlungerDown=2 must not be changed.
			set { InjectedSignalMode = (int)value; }
		}
        /// <summary>
        /// values for the InjectedSignalMode_Enum
        /// </summary>
        public enum InjectedSignalModeOptions { PreInject=0, PlungerUp=1, PlungerDown=2 }


		/// <summary>
		/// Phase of the process
		/// </summary>
		public int? InjectedSignalMode
		{
			// The raw int is what actually gets stored. InjectedSignalMode_Enum is only a view
			// over it.
			get { 
				int val;
				if (base.TryGetValue<int>("InjectedSignalMode", out val))
					return val;
				return null;
			}
			// Any int can be written here, including values with no matching
			// InjectedSignalModeOptions member.
			set { base["InjectedSignalMode"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the InjectedSignalMode parameter
		/// </summary>
		public IParameterDefinition InjectedSignalMode_Definition { get { return Definition.GetParameterDefinition("InjectedSignalMode"); } }
        
        #endregion

    }
}
