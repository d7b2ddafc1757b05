/*
 * Activity view registered as "GripperReleaseUtility", exposing one machine-object reference under
 * the lowercase key "machineObject".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GripperReleaseUtility")]
    public class GripperReleaseUtility : ActivityData
    {
        internal GripperReleaseUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GripperReleaseUtility()
        {
        }

        public static string TypeName
        {
            // The name comes from the attribute above, not from the class name; the two match only
            // because both strings are written the same.
            get { return GripperReleaseUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(GripperReleaseUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // A new accessor object is built on each read of this property.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
