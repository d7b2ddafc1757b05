/*
 * Activity view registered as "GenericGripperMoveAdapterAbsolute" whose only parameter, a double
 * absolute distance, is read and written by key through a ParameterAccessor.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GenericGripperMoveAdapterAbsolute")]
    public class GenericGripperMoveAdapterAbsolute : ActivityData
    {
        internal GenericGripperMoveAdapterAbsolute(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GenericGripperMoveAdapterAbsolute()
        {
        }

        public static string TypeName
        {
            get { return GenericGripperMoveAdapterAbsolute.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // The type filter makes the as-cast succeed for any element found. A missing attribute
            // throws at [0] instead of yielding null.
            get { return typeof(GenericGripperMoveAdapterAbsolute).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<double> AbsDistance
        {
            get { return new ParameterAccessor<double>(this, "AbsDistance"); }
        }
    }
}
