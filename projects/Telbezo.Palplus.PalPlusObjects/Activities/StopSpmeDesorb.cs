/*
 * Declares the parameterless activity registered as "StopSpmeDesorb", which adds only constructors
 * and the name lookup.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "StopSpmeDesorb")]
    public class StopSpmeDesorb : ActivityData
    {
        internal StopSpmeDesorb(ActivityData dataObject)
            : base(dataObject)
        {}

        public StopSpmeDesorb()
        {}

        public static string TypeName
        {
            get
            {
                // Returns "StopSpmeDesorb" from the attribute, so the string is written once.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflects on each read, and [0] throws if the attribute is removed.
                return typeof(StopSpmeDesorb).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
