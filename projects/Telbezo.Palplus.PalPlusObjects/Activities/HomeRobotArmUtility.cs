/*
 * Declares the activity registered as "HomeRobotArmUtility", whose single MachineObjectReference
 * parameter is read through a ParameterAccessor.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "HomeRobotArmUtility")]
    public class HomeRobotArmUtility : ActivityData
    {
        internal HomeRobotArmUtility(ActivityData dataObject)
            : base(dataObject)
        {}

        public HomeRobotArmUtility()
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
                // Reflection is not cached and runs on each read; [0] throws if the attribute is
                // removed.
                return typeof(HomeRobotArmUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get
            {
                // The key "machineObject" differs in case from the property name, so it must stay
                // as written when the property is renamed.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
