/*
 * Typed view of an LcPValveLeakageTestUtility activity holding one machine object reference
 * parameter.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "LcPValveLeakageTestUtility")]
    public class LcPValveLeakageTestUtility : ActivityData {
        internal LcPValveLeakageTestUtility(ActivityData dataObject)
            : base(dataObject) {
        }
        public LcPValveLeakageTestUtility() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(LcPValveLeakageTestUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// The key is "machineObject" in lower camel case, matching the other utility activities
        /// rather than the property name.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject { get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); } }
    }
}
