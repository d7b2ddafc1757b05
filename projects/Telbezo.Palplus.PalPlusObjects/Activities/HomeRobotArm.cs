/*
 * Declares the activity registered as "HomeRobotArm"; it has no parameters and adds only
 * constructors and the name lookup to ActivityData.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "HomeRobotArm")]
    public class HomeRobotArm : ActivityData
    {
        internal HomeRobotArm(ActivityData dataObject)
            : base(dataObject)
        {}

        public HomeRobotArm()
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
                // Performs reflection on each call, and [0] throws if the attribute is missing.
                return typeof(HomeRobotArm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
