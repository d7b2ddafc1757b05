/*
 * Activity view registered as "HomeValveDriveUtility" with one machine-object reference parameter,
 * shaped like the other single-reference utility activities.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "HomeValveDriveUtility")]
    public class HomeValveDriveUtility : ActivityData
    {
        internal HomeValveDriveUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeValveDriveUtility()
        {
        }

        public static string TypeName
        {
            get { return HomeValveDriveUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            // GetCustomAttributes with inherit set to false ignores attributes on ActivityData, so
            // this class needs its own ModelObject attribute.
            get { return typeof(HomeValveDriveUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Passing this binds the accessor to this activity object, and the string selects the
            // parameter.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
