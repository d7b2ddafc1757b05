/*
 * Typed view of an "InjectSampleLC" activity with three module references (Target,
 * InjectedSignal1, InjectedSignal2), six Quantity values (Volume, FlowRate, PreDelay, PostDelay,
 * WaitTime, TimerTolerance) and two nullable int timers. Each is held in the base Activity's keyed
 * store under a key equal to the property name. Getters use TryGetValue and yield null when
 * nothing is stored, and setters write through the indexer. Each property has a _Definition
 * partner that asks the activity's Definition for that key's parameter definition, and the class
 * declares no enumerated mode property.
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
    /// The name string here and TypeName's return value must stay identical.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "InjectSampleLC")]
    public class InjectSampleLC : Activity
    {

#region Construction

        /// <summary>
        /// Builds the activity from a direct execution session; the other constructors take an
        /// existing ActivityData or nothing.
        /// </summary>
        public InjectSampleLC(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal InjectSampleLC(ActivityData dataObject) : base(dataObject) { }

        public InjectSampleLC() : base() { }
#endregion

        public static string TypeName
        {
            get { return "InjectSampleLC"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // This reflection call uses inherit false, so the [0] index depends on the attribute
            // placed directly on this class. The as-cast then yields it typed as
            // DriverModelObjectAttribute.
            get { return typeof (InjectSampleLC).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }      



           
             #region Parameters
    
              public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // Returns null rather than throwing when "Target" has never been set.
                return TryGetValue("Target", out value) ? value : null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get { return Definition.GetParameterDefinition("Target"); }
        }


        
              /// <summary>
              /// InjectedSignal1 and InjectedSignal2 use two independent keys; each can be set or
              /// left null without affecting the other.
              /// </summary>
              public IModuleReference InjectedSignal1
        {
            get
            {
                IModuleReference value;
                return TryGetValue("InjectedSignal1", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal1"] = value;
            }
        }

        public IParameterDefinition InjectedSignal1_Definition
        {
            get { return Definition.GetParameterDefinition("InjectedSignal1"); }
        }


        
              public IModuleReference InjectedSignal2
        {
            get
            {
                IModuleReference value;
                return TryGetValue("InjectedSignal2", out value) ? value : null;
            }
            set
            {
                this["InjectedSignal2"] = value;
            }
        }

        public IParameterDefinition InjectedSignal2_Definition
        {
            get { return Definition.GetParameterDefinition("InjectedSignal2"); }
        }


        
              public Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // A null result means no Volume is stored; this getter does not report whether the
                // parameter is required.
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


        
              /// <summary>
              /// PreDelay and PostDelay are separate Quantity entries, and the getter applies no
              /// range check of its own, so a zero or negative delay is returned as stored.
              /// </summary>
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


        
              public Nullable<int> Timer
        {
            get
            {
                int value;
                // The cast on null makes the conditional int?, so an unset Timer reads as null
                // while a stored 0 reads as 0.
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


        
              /// <summary>
              /// WaitTimer is an integer parameter, unlike the Quantity WaitTime below; the two use
              /// different keys, and nothing here converts between them.
              /// </summary>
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
            get { return Definition.GetParameterDefinition("WaitTimer"); }
        }


        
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


        
              /// <summary>
              /// TimerTolerance is stored as a Quantity under its own key, independent of Timer and
              /// WaitTimer.
              /// </summary>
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
            // The key string must match the one used by the getter and setter above, here
            // "TimerTolerance", or the returned definition will not belong to the stored
            // parameter.
            get { return Definition.GetParameterDefinition("TimerTolerance"); }
        }

        #endregion
    }
}
