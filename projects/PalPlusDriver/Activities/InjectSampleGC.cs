/*
 * Typed view of an "InjectSampleGC" activity whose parameters live in the base Activity's keyed
 * store. These are two module references (Injector, InjectedSignal), eight Quantity values for
 * depth, speed, volume, flow rate, delays, wait time and timer tolerance, two nullable int timers,
 * and InjectedSignalMode, a nullable int also shown as InjectedSignalModeOptions. Each property
 * reads with TryGetValue, yielding null when no value is stored, and writes through the indexer
 * under a key equal to its own name. A matching _Definition property asks the activity's
 * Definition for that key's parameter definition, and InjectedSignalMode and
 * InjectedSignalMode_Enum share one stored value.
 */
#region Namespaces
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Entities;
#endregion

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The activity name in this attribute is repeated by TypeName below; both must change
    /// together.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "InjectSampleGC")]
    public class InjectSampleGC : Activity
    {

#region Construction

        public InjectSampleGC(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal InjectSampleGC(ActivityData dataObject) : base(dataObject) { }

        public InjectSampleGC() : base() { }
#endregion

        public static string TypeName
        {
            get { return "InjectSampleGC"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof (InjectSampleGC).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }



           
             #region Enumerated Values
    
		public Nullable<int> InjectedSignalMode {
			get
			{
				int value;
				// Reading as int and widening to int? keeps "not set" (null) distinct from a
				// stored 0, which here means PreInject.
				return (TryGetValue("InjectedSignalMode", out value) ? value : (Nullable<int>)null);
			}
			set
			{
				this["InjectedSignalMode"] = value;
			}
		}
		public IParameterDefinition InjectedSignalMode_Definition 
		{
			get { return (Definition.GetParameterDefinition("InjectedSignalMode")); }
		}

 /// <summary>
 /// Member values are the integers stored under "InjectedSignalMode"; renumbering them changes how
 /// existing stored values are read.
 /// </summary>
 public enum InjectedSignalModeOptions
		{
			PreInject = 0,
			PlungerUp = 1,
			PlungerDown = 2
		}

		public InjectedSignalModeOptions InjectedSignalMode_Enum
		{
			// A stored 2 becomes the text "2" and parses to PlungerDown. An unset mode becomes an
			// empty string, which Enum.Parse rejects with ArgumentException, so check
			// InjectedSignalMode for null first.
			get { return (InjectedSignalModeOptions)(Enum.Parse(typeof(InjectedSignalModeOptions), InjectedSignalMode.ToString())); }
			// Writes the member's integer into the same slot that InjectedSignalMode reads; for
			// example, PlungerUp stores 1.
			set { InjectedSignalMode = ((int) value); }
		}

        #endregion 
    
#region Parameters
    
              /// <summary>
              /// Returns null when no module reference is stored under "Injector", so an unset
              /// injector raises no error at this level.
              /// </summary>
              public IModuleReference Injector
        {
            get
            {
                IModuleReference value;
                return TryGetValue("Injector", out value) ? value : null;
            }
            set
            {
                this["Injector"] = value;
            }
        }

        public IParameterDefinition Injector_Definition
        {
            get { return Definition.GetParameterDefinition("Injector"); }
        }


        
              /// <summary>
              /// This reference is kept under the key "InjectedSignal", separate from the
              /// "InjectedSignalMode" key used by the mode properties above.
              /// </summary>
              public IModuleReference InjectedSignal
        {
            get
            {
                IModuleReference value;
                return TryGetValue("InjectedSignal", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal"] = value;
            }
        }

        public IParameterDefinition InjectedSignal_Definition
        {
            get { return Definition.GetParameterDefinition("InjectedSignal"); }
        }


        
              /// <summary>
              /// Quantity parameters like this one return null, not a zero Quantity, when no value
              /// is stored, so callers need a null check before using the result.
              /// </summary>
              public Quantity PenetrationDepth
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("PenetrationDepth", out value) ? value : null;
            }
            set
            {
                this["PenetrationDepth"] = value;
            }
        }

        public IParameterDefinition PenetrationDepth_Definition
        {
            get { return Definition.GetParameterDefinition("PenetrationDepth"); }
        }


        
              public Quantity PenetrationSpeed
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("PenetrationSpeed", out value) ? value : null;
            }
            set
            {
                this["PenetrationSpeed"] = value;
            }
        }

        public IParameterDefinition PenetrationSpeed_Definition
        {
            get { return Definition.GetParameterDefinition("PenetrationSpeed"); }
        }


        
              /// <summary>
              /// Volume and FlowRate are independent Quantity entries, and nothing here checks them
              /// against each other or against the timer settings.
              /// </summary>
              public Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("Volume", out value) ? value : null;
            }
            set
            {
                this["Volume"] = value;
            }
        }

        public IParameterDefinition Volume_Definition
        {
            get { return Definition.GetParameterDefinition("Volume"); }
        }


        
              public Quantity FlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("FlowRate", out value) ? value : null;
            }
            set
            {
                this["FlowRate"] = value;
            }
        }

        public IParameterDefinition FlowRate_Definition
        {
            get { return Definition.GetParameterDefinition("FlowRate"); }
        }


        
              public Quantity PreDelay
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("PreDelay", out value) ? value : null;
            }
            set
            {
                this["PreDelay"] = value;
            }
        }

        public IParameterDefinition PreDelay_Definition
        {
            get { return Definition.GetParameterDefinition("PreDelay"); }
        }


        
              public Quantity PostDelay
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("PostDelay", out value) ? value : null;
            }
            set
            {
                this["PostDelay"] = value;
            }
        }

        public IParameterDefinition PostDelay_Definition
        {
            get { return Definition.GetParameterDefinition("PostDelay"); }
        }


        
              /// <summary>
              /// WaitTime and TimerTolerance are Quantity values, while Timer and WaitTimer below
              /// are plain nullable ints; the two pairs use different keys and are not converted
              /// into each other here.
              /// </summary>
              public Quantity WaitTime
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("WaitTime", out value) ? value : null;
            }
            set
            {
                this["WaitTime"] = value;
            }
        }

        public IParameterDefinition WaitTime_Definition
        {
            get { return Definition.GetParameterDefinition("WaitTime"); }
        }


        
              public Quantity TimerTolerance
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                return TryGetValue("TimerTolerance", out value) ? value : null;
            }
            set
            {
                this["TimerTolerance"] = value;
            }
        }

        public IParameterDefinition TimerTolerance_Definition
        {
            get { return Definition.GetParameterDefinition("TimerTolerance"); }
        }


        
              public Nullable<int> Timer
        {
            get
            {
                int value;
                // The explicit cast on null types the result as int?, so an unset timer reads as
                // null while a stored 0 still reads as 0.
                return TryGetValue("Timer", out value) ? value : (Nullable<int>) null;
            }
            set
            {
                this["Timer"] = value;
            }
        }

        public IParameterDefinition Timer_Definition
        {
            get { return Definition.GetParameterDefinition("Timer"); }
        }


        
              public Nullable<int> WaitTimer
        {
            get
            {
                int value;
                return TryGetValue("WaitTimer", out value) ? value : (Nullable<int>) null;
            }
            set
            {
                this["WaitTimer"] = value;
            }
        }

        public IParameterDefinition WaitTimer_Definition
        {
            // As with every _Definition property, the lookup key must match the string used by the
            // getter and setter above it, here "WaitTimer".
            get { return Definition.GetParameterDefinition("WaitTimer"); }
        }

        #endregion
    }
}
