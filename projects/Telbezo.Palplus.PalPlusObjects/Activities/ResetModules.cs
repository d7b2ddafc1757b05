/*
 * Declares the parameterless activity registered as "ResetModules", which adds only constructors
 * and the name lookup.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ResetModules")]
    public class ResetModules : ActivityData
    {
        internal ResetModules(ActivityData dataObject)
            : base(dataObject)
        {}

        public ResetModules()
        {}

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each call, and the [0] index throws if the attribute is
                // removed.
                return typeof(ResetModules).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
