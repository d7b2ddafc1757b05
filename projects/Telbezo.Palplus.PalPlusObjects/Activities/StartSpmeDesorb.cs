/*
 * Typed view of a StartSpmeDesorb activity holding a target reference, a penetration speed and a
 * fiber penetration depth.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "StartSpmeDesorb")]
    public class StartSpmeDesorb : ActivityData {
        /// <summary>
        /// Builds the typed view over existing ActivityData; internal to this assembly.
        /// </summary>
        internal StartSpmeDesorb(ActivityData dataObject)
            : base(dataObject) {
        }
        public StartSpmeDesorb() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(StartSpmeDesorb).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
        /// <summary>
        /// PenetrationSpeed and FiberPenetrationDepth share their key strings with
        /// PulsedSpmeConditioning. Both are doubles with no bounds applied here.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> FiberPenetrationDepth { get { return new ParameterAccessor<double>(this, "FiberPenetrationDepth"); } }
    }
}
