/*
 * Typed view of a PulsedSpmeConditioning activity. It holds three time values (ConditioningTime,
 * PulseDuration, PauseDuration), a target reference, and a penetration speed and fiber penetration
 * depth, all as name-keyed parameters.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "PulsedSpmeConditioning")]
    public class PulsedSpmeConditioning : ActivityData {
        internal PulsedSpmeConditioning(ActivityData dataObject)
            : base(dataObject) {
        }
        public PulsedSpmeConditioning() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Reflection on every access; removing the ModelObject attribute makes the [0] index
            // throw.
            get { return typeof(PulsedSpmeConditioning).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// The three durations are independent doubles. This class does not check that pulse and
        /// pause fit within ConditioningTime.
        /// </summary>
        public ParameterAccessor<double> ConditioningTime { get { return new ParameterAccessor<double>(this, "ConditioningTime"); } }
        public ParameterAccessor<double> PulseDuration { get { return new ParameterAccessor<double>(this, "PulseDuration"); } }
        public ParameterAccessor<double> PauseDuration { get { return new ParameterAccessor<double>(this, "PauseDuration"); } }
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
        /// <summary>
        /// PenetrationSpeed and FiberPenetrationDepth use the same key strings as StartSpmeDesorb.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> FiberPenetrationDepth { get { return new ParameterAccessor<double>(this, "FiberPenetrationDepth"); } }
    }
}
