/*
 * Declares the parameterless activity registered as "MoveToHome", which adds only constructors and
 * the model-name lookup to ActivityData.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveToHome")]
    public class MoveToHome : ActivityData
    {
        internal MoveToHome(ActivityData dataObject)
            : base(dataObject)
        {}

        public MoveToHome()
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
                // Reflection is repeated on each read, and [0] throws if the attribute is missing.
                return typeof(MoveToHome).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
