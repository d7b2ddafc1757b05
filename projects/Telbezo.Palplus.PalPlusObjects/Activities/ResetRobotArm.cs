/*
 * Declares the parameterless activity registered as "ResetRobotArm", which adds only constructors
 * and the name lookup.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ResetRobotArm")]
    public class ResetRobotArm : ActivityData
    {
        internal ResetRobotArm(ActivityData dataObject)
            : base(dataObject)
        {}

        public ResetRobotArm()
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
                // Reflects over this class only on each read, and [0] throws when no attribute is
                // found.
                return typeof(ResetRobotArm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}
