/*
 * Declares the activity registered as "ResetTemperatureControl", with no parameters of its own.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ResetTemperatureControl")]
    public class ResetTemperatureControl : ActivityData
    {
        internal ResetTemperatureControl(ActivityData dataObject)
            : base(dataObject)
        {}

        public ResetTemperatureControl()
        {}

        public static string TypeName
        {
            get
            {
                // Yields "ResetTemperatureControl", the name taken from the class's ModelObject
                // attribute.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection is repeated on every read, and [0] throws if the attribute is
                // removed.
                return typeof(ResetTemperatureControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
