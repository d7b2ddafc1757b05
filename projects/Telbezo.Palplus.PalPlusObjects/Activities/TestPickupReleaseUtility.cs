/*
 * Activity view registered as "TestPickupReleaseUtility" with two machine-object references, a
 * machine object and a robot arm. They use the same lowercase keys as
 * CheckObstaclePositionUtility.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "TestPickupReleaseUtility")]
    public class TestPickupReleaseUtility : ActivityData
    {
        /// <summary>
        /// Wraps an existing ActivityData through the base constructor; callers outside this
        /// assembly use the public constructor.
        /// </summary>
        internal TestPickupReleaseUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public TestPickupReleaseUtility()
        {
        }

        public static string TypeName
        {
            get { return TestPickupReleaseUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(TestPickupReleaseUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            // The key is "robotArm", with a lowercase first letter.
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
    }
}
