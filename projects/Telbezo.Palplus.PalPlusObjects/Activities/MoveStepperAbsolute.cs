/*
 * Typed view of a MoveStepperAbsolute activity: a target reference, double Position, Velocity and
 * Acceleration, and a WaitForTerm flag. All are stored as named parameters on this object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities {
    [ModelObject(ModelObjectType.Activity, "MoveStepperAbsolute")]
    public class MoveStepperAbsolute : ActivityData {
        internal MoveStepperAbsolute(ActivityData dataObject)
            : base(dataObject) {
        }
        public MoveStepperAbsolute() { }
        public static string TypeName { get { return Metadata.Name; } }

        private static ModelObjectAttribute Metadata {
            // Looks the attribute up by reflection with no caching; a missing attribute throws and
            // a mismatched one yields null.
            get { return typeof(MoveStepperAbsolute).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }
        /// <summary>
        /// Position, Velocity and Acceleration are independent doubles; this class checks neither
        /// sign nor range.
        /// </summary>
        public ParameterAccessor<double> Position { get { return new ParameterAccessor<double>(this, "Position"); } }
        public ParameterAccessor<double> Velocity { get { return new ParameterAccessor<double>(this, "Velocity"); } }
        public ParameterAccessor<double> Acceleration { get { return new ParameterAccessor<double>(this, "Acceleration"); } }
        /// <summary>
        /// WaitForTerm is only stored as a bool parameter here; this class does not act on it.
        /// </summary>
        public ParameterAccessor<bool> WaitForTerm { get { return new ParameterAccessor<bool>(this, "WaitForTerm"); } }
    }
}
