/*
 * Typed view of a WaitForCentrifugeMechanicalStop activity holding a target reference and a
 * Timeout.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "WaitForCentrifugeMechanicalStop")]
    public class WaitForCentrifugeMechanicalStop : ActivityData {
        internal WaitForCentrifugeMechanicalStop(ActivityData dataObject)
            : base(dataObject) {
        }
        public WaitForCentrifugeMechanicalStop() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Reflection on every access; removing the ModelObject attribute makes TypeName throw.
            get { return typeof(WaitForCentrifugeMechanicalStop).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
        /// <summary>
        /// Timeout is a double, and this class sets no default or lower bound for it.
        /// </summary>
        public ParameterAccessor<double> Timeout { get { return new ParameterAccessor<double>(this, "Timeout"); } }
    }
}
