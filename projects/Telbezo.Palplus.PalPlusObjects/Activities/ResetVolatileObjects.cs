/*
 * Activity view registered as "ResetVolatileObjects" that defines no parameter accessors, only its
 * type-name lookup and the two constructors.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ResetVolatileObjects")]
    public class ResetVolatileObjects : ActivityData
    {
        internal ResetVolatileObjects(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetVolatileObjects()
        {
        }

        public static string TypeName
        {
            get { return ResetVolatileObjects.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // Throws IndexOutOfRangeException if the ModelObject attribute is taken off this
            // class, since [0] is then read from an empty array.
            get { return typeof(ResetVolatileObjects).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
    }
}
