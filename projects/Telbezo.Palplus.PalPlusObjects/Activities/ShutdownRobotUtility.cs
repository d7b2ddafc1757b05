/*
 * Declares the activity registered as "ShutdownRobotUtility", with no parameters of its own.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ShutdownRobotUtility")]
    public class ShutdownRobotUtility : ActivityData
    {
        internal ShutdownRobotUtility(ActivityData dataObject)
            : base(dataObject)
        {}

        public ShutdownRobotUtility()
        {}

        public static string TypeName
        {
            get
            {
                // Gives "ShutdownRobotUtility", the name set in the attribute above the class.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every read, and [0] throws if the attribute is missing.
                return typeof(ShutdownRobotUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
