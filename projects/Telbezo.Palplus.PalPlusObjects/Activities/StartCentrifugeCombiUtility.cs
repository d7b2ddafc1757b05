/*
 * Typed view of a StartCentrifugeCombiUtility activity with double Speed and Time and a machine
 * object reference.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "StartCentrifugeCombiUtility")]
    public class StartCentrifugeCombiUtility : ActivityData {
        internal StartCentrifugeCombiUtility(ActivityData dataObject)
            : base(dataObject) {
        }
        public StartCentrifugeCombiUtility() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Metadata is looked up by reflection each time; a missing attribute makes the [0]
            // index throw.
            get { return typeof(StartCentrifugeCombiUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Speed and Time are independent doubles with no range check in this class.
        /// </summary>
        public ParameterAccessor<double> Speed { get { return new ParameterAccessor<double>(this, "Speed"); } }
        public ParameterAccessor<double> Time { get { return new ParameterAccessor<double>(this, "Time"); } }
        /// <summary>
        /// The key is "machineObject" in lower camel case, matching the other utility activities.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject { get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); } }
    }
}
