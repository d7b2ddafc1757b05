/*
 * Typed view of a HomeStepperAxis activity carrying a single machine object reference under the
 * key "Target".
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "HomeStepperAxis")]
    public class HomeStepperAxis : ActivityData {
        internal HomeStepperAxis(ActivityData dataObject)
            : base(dataObject) {
        }
        public HomeStepperAxis() { }
        /// <summary>
        /// Comes from the ModelObject attribute's Name, read by reflection each time the property
        /// is used.
        /// </summary>
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(HomeStepperAxis).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
    }
}
