/*
 * Typed wrapper for an InjectSampleGC activity with thirteen parameters. Two are
 * MachineObjectReference (Injector and InjectedSignal), eight are doubles (penetration depth and
 * speed, volume, flow rate, pre- and post-delay, wait time and timer tolerance) and three are ints
 * (Timer, WaitTimer and InjectedSignalMode). Every property returns a new ParameterAccessor keyed
 * by a string equal to its own name, so the class holds no parameter values itself. TypeName comes
 * from the ModelObject attribute.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "InjectSampleGC")]
    public class InjectSampleGC : ActivityData
    {
        /// <summary>
        /// Passes existing ActivityData to the base; internal, so only this assembly can wrap data
        /// this way.
        /// </summary>
        internal InjectSampleGC(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public InjectSampleGC()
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
                return Attribute.GetCustomAttribute(typeof(InjectSampleGC), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Injector
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Injector");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> InjectedSignal
        {
            get
            {
                // InjectedSignal is a reference, and the related InjectedSignalMode below is an
                // int. This class does not tie the two together.
                return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal");
            }
        }
		
        public ParameterAccessor<double> PenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationDepth");
            }
        }
		
        public ParameterAccessor<double> PenetrationSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationSpeed");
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
                // TimerTolerance is a double, while Timer and WaitTimer below are ints. Each value
                // is passed through its accessor with the type declared here.
                return new ParameterAccessor<double>(this, "TimerTolerance");
            }
        }
		
        public ParameterAccessor<int> Timer
        {
            get
            {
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
		
        public ParameterAccessor<int> InjectedSignalMode
        {
            get
            {
                // The key matches the property name. No set of allowed mode values is defined or
                // checked here.
                return new ParameterAccessor<int>(this, "InjectedSignalMode");
            }
        }
		
        #endregion
    }
}
