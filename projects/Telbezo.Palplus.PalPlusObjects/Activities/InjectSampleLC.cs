/*
 * Typed wrapper for an InjectSampleLC activity. It has three MachineObjectReference parameters
 * (Target, InjectedSignal1 and InjectedSignal2), six doubles (volume, flow rate, pre- and
 * post-delay, wait time and timer tolerance) and two int timers. Compared with InjectSampleGC
 * above, it uses Target where that class uses Injector, has two injected-signal references and no
 * penetration or signal-mode parameters.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "InjectSampleLC")]
    public class InjectSampleLC : ActivityData
    {
        /// <summary>
        /// Internal constructor that gives an existing ActivityData to the base. The public one
        /// below starts from the base default.
        /// </summary>
        internal InjectSampleLC(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public InjectSampleLC()
            : base()
        {
        }

        #region Accesors
        public static String TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }        
        
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return Attribute.GetCustomAttribute(typeof(InjectSampleLC), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> InjectedSignal1
        {
            get
            {
                // The two signal references are separate keys, "InjectedSignal1" and
                // "InjectedSignal2", each read through its own accessor.
                return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal1");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> InjectedSignal2
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal2");
            }
        }
		
        public ParameterAccessor<double> Volume
        {
            get
            {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }
		
        public ParameterAccessor<double> FlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
		
        public ParameterAccessor<double> PreDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "PreDelay");
            }
        }
		
        public ParameterAccessor<double> PostDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "PostDelay");
            }
        }
		
        public ParameterAccessor<int> Timer
        {
            get
            {
                // Timer and WaitTimer are ints, while WaitTime and TimerTolerance further down are
                // doubles. Property order here is not the same as in InjectSampleGC, but each
                // property maps only by its key string.
                return new ParameterAccessor<int>(this, "Timer");
            }
        }
		
        public ParameterAccessor<int> WaitTimer
        {
            get
            {
                return new ParameterAccessor<int>(this, "WaitTimer");
            }
        }
		
        public ParameterAccessor<double> WaitTime
        {
            get
            {
                return new ParameterAccessor<double>(this, "WaitTime");
            }
        }
		
        public ParameterAccessor<double> TimerTolerance
        {
            get
            {
                // No relation between TimerTolerance and the timers is enforced in this class.
                return new ParameterAccessor<double>(this, "TimerTolerance");
            }
        }
		
        #endregion
    }
}
