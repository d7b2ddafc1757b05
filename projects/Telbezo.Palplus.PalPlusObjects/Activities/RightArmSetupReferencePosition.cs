/*
 * Declares the activity registered as "RightArmSetupReferencePosition", with no parameters of its
 * own.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "RightArmSetupReferencePosition")]
    public class RightArmSetupReferencePosition : ActivityData
    {
        internal RightArmSetupReferencePosition(ActivityData dataObject)
            : base(dataObject)
        {}

        public RightArmSetupReferencePosition()
        {}

        public static string TypeName
        {
            get
            {
                // Returns "RightArmSetupReferencePosition", the name set in the attribute, so the
                // string lives in one place.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every read, and [0] throws if the attribute is removed.
                return typeof(RightArmSetupReferencePosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
