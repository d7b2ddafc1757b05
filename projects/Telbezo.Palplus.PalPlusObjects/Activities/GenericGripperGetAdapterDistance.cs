/*
 * Activity view registered as "GenericGripperGetAdapterDistance" that exposes no parameters of its
 * own, only its registered type name and the two constructors.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GenericGripperGetAdapterDistance")]
    public class GenericGripperGetAdapterDistance : ActivityData
    {
        internal GenericGripperGetAdapterDistance(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GenericGripperGetAdapterDistance()
        {
        }

        public static string TypeName
        {
            // Reads the attribute string through reflection on each call rather than caching it.
            get { return GenericGripperGetAdapterDistance.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(GenericGripperGetAdapterDistance).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
    }
}
