/*
 * Typed view of a SelectToolUtility activity with two machine object references, keyed
 * "machineObject" and "robotArm".
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "SelectToolUtility")]
    public class SelectToolUtility : ActivityData {
        /// <summary>
        /// Builds the typed view over an existing ActivityData; internal to this assembly.
        /// </summary>
        internal SelectToolUtility(ActivityData dataObject)
            : base(dataObject) {
        }
        public SelectToolUtility() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            get { return typeof(SelectToolUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject { get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); } }
        /// <summary>
        /// Uses the same key strings as PickToolUtility, so the two activities store their
        /// references under identical names.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> RobotArm { get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); } }
    }
}
