/*
 * Declares the activity registered as "PreparePlungerForToolExchange"; it has no parameters of its
 * own.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "PreparePlungerForToolExchange")]
    public class PreparePlungerForToolExchange : ActivityData
    {
        internal PreparePlungerForToolExchange(ActivityData dataObject)
            : base(dataObject)
        {}

        public PreparePlungerForToolExchange()
        {}

        public static string TypeName
        {
            get
            {
                // Returns the attribute's Name, here "PreparePlungerForToolExchange", so the
                // string is written only in the attribute.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Not cached: every read reflects again, and [0] throws if the attribute is
                // missing.
                return typeof(PreparePlungerForToolExchange).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
