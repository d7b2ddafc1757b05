/*
 * Activity view registered as "GenericGripperGrabObject" with seven parameters. Six are doubles:
 * grab distance and speed, retract distances before and after, an absolute adapter distance and
 * grip force. The seventh is an integer grip direction. Each property builds a new
 * ParameterAccessor bound to this object and keyed by its name string.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GenericGripperGrabObject")]
    public class GenericGripperGrabObject : ActivityData
    {
        internal GenericGripperGrabObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GenericGripperGrabObject()
        {
        }

        public static string TypeName
        {
            get { return GenericGripperGrabObject.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(GenericGripperGrabObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> GrabDistance
        {
            get { return new ParameterAccessor<double>(this, "GrabDistance"); }
        }

        public ParameterAccessor<double> GrabSpeed
        {
            get { return new ParameterAccessor<double>(this, "GrabSpeed"); }
        }

        public ParameterAccessor<double> RetractDistanceBefore
        {
            // "Before" and "After" are separate keys, so the two retract distances are held apart.
            get { return new ParameterAccessor<double>(this, "RetractDistanceBefore"); }
        }

        public ParameterAccessor<double> RetractDistanceAfter
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
        }

        public ParameterAccessor<double> AbsAdapterDistance
        {
            // This key is "AbsAdapterDistance", which differs from the "AbsDistance" key used by
            // GenericGripperMoveAdapterAbsolute.
            get { return new ParameterAccessor<double>(this, "AbsAdapterDistance"); }
        }

        public ParameterAccessor<double> GripForce
        {
            // GripForce and GripDirection use the same key strings as GenericGripperGrip.
            get { return new ParameterAccessor<double>(this, "GripForce"); }
        }

        public ParameterAccessor<int> GripDirection
        {
            get { return new ParameterAccessor<int>(this, "GripDirection"); }
        }
    }
}
