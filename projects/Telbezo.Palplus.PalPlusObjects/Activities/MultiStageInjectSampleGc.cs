/*
 * Activity view registered as "MultiStageInjectSampleGc" with seventeen parameters. Two are
 * machine-object references, for the injector and the injected signal. Twelve are doubles: phase
 * volumes, flow rates, penetration depths and speed, pre and post delays, wait time and timer
 * tolerance. Three are ints: the two timers and the injected-signal mode. Every property returns a
 * new ParameterAccessor bound to this instance and keyed by a string equal to the property name.
 * Nothing in this class orders or validates the values; it only maps properties to keys.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "MultiStageInjectSampleGc")]
    public class MultiStageInjectSampleGc : ActivityData
    {
        /// <summary>
        /// Wraps an existing ActivityData through the base constructor. The constructor is
        /// internal, so code outside this assembly cannot wrap one this way.
        /// </summary>
        internal MultiStageInjectSampleGc(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public MultiStageInjectSampleGc()
        {
        }

        public static string TypeName
        {
            get { return MultiStageInjectSampleGc.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(MultiStageInjectSampleGc).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// The two references use capitalised keys, unlike the lowercase "machineObject" of the
        /// utility activities.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Injector
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Injector"); }
        }

        public ParameterAccessor<MachineObjectReference> InjectedSignal
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "InjectedSignal"); }
        }

        /// <summary>
        /// Phase keys carry a numeric prefix: Phase1 has four settings, Phase2 one and Phase3
        /// three, each under a separate key.
        /// </summary>
        public ParameterAccessor<double> Phase1Volume
        {
            get { return new ParameterAccessor<double>(this, "Phase1Volume"); }
        }

        public ParameterAccessor<double> Phase1FlowRate
        {
            get { return new ParameterAccessor<double>(this, "Phase1FlowRate"); }
        }

        public ParameterAccessor<double> Phase1PenetrationDepth
        {
            get { return new ParameterAccessor<double>(this, "Phase1PenetrationDepth"); }
        }

        public ParameterAccessor<double> Phase1PenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "Phase1PenetrationSpeed"); }
        }

        public ParameterAccessor<double> Phase2FlowRate
        {
            get { return new ParameterAccessor<double>(this, "Phase2FlowRate"); }
        }

        public ParameterAccessor<double> Phase3Volume
        {
            get { return new ParameterAccessor<double>(this, "Phase3Volume"); }
        }

        public ParameterAccessor<double> Phase3FlowRate
        {
            get { return new ParameterAccessor<double>(this, "Phase3FlowRate"); }
        }

        public ParameterAccessor<double> Phase3PenetrationDepth
        {
            get { return new ParameterAccessor<double>(this, "Phase3PenetrationDepth"); }
        }

        public ParameterAccessor<double> PreDelay
        {
            get { return new ParameterAccessor<double>(this, "PreDelay"); }
        }

        public ParameterAccessor<double> PostDelay
        {
            get { return new ParameterAccessor<double>(this, "PostDelay"); }
        }

        public ParameterAccessor<double> WaitTime
        {
            get { return new ParameterAccessor<double>(this, "WaitTime"); }
        }

        /// <summary>
        /// TimerTolerance is a double, while the Timer and WaitTimer keys below hold ints.
        /// </summary>
        public ParameterAccessor<double> TimerTolerance
        {
            get { return new ParameterAccessor<double>(this, "TimerTolerance"); }
        }

        public ParameterAccessor<int> Timer
        {
            get { return new ParameterAccessor<int>(this, "Timer"); }
        }

        public ParameterAccessor<int> WaitTimer
        {
            get { return new ParameterAccessor<int>(this, "WaitTimer"); }
        }

        /// <summary>
        /// The mode is a plain int; this class assigns no meaning or range to its values.
        /// </summary>
        public ParameterAccessor<int> InjectedSignalMode
        {
            get { return new ParameterAccessor<int>(this, "InjectedSignalMode"); }
        }
    }
}
