/*
 * Typed view of a GenericGripperReleaseObject activity with three double distance parameters and
 * an integer ReleaseDirection.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "GenericGripperReleaseObject")]
    public class GenericGripperReleaseObject : ActivityData {
        internal GenericGripperReleaseObject(ActivityData dataObject)
            : base(dataObject) {
        }
        public GenericGripperReleaseObject() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Reflection on every access; only the attribute declared directly on this class
            // counts, since inherit is false.
            get { return typeof(GenericGripperReleaseObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// RetractDistanceBefore and RetractDistanceAfter are separate keys, and each accessor is
        /// bound only to its own.
        /// </summary>
        public ParameterAccessor<double> RetractDistanceBefore { get { return new ParameterAccessor<double>(this, "RetractDistanceBefore"); } }
        public ParameterAccessor<double> RetractDistanceAfter { get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); } }
        public ParameterAccessor<double> RelReleaseDistance { get { return new ParameterAccessor<double>(this, "RelReleaseDistance"); } }
        /// <summary>
        /// ReleaseDirection is stored as an int rather than an enum, and this class applies no
        /// range check to it.
        /// </summary>
        public ParameterAccessor<int> ReleaseDirection { get { return new ParameterAccessor<int>(this, "ReleaseDirection"); } }
    }
}
