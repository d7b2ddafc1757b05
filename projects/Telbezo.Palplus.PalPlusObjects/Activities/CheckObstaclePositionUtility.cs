/*
 * Typed view of an activity registered under the model name "CheckObstaclePositionUtility". It
 * exposes two machine-object references as parameter accessors bound to this instance.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CheckObstaclePositionUtility")]
    public class CheckObstaclePositionUtility : ActivityData
    {
        /// <summary>
        /// Builds the view over an existing ActivityData by handing it to the base constructor. The
        /// constructor is internal, so only this assembly can wrap one this way.
        /// </summary>
        internal CheckObstaclePositionUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CheckObstaclePositionUtility()
        {
        }

        public static string TypeName
        {
            get { return CheckObstaclePositionUtility.Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get { return typeof(CheckObstaclePositionUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // The key is the lowercase "machineObject". Only this literal, not the property name,
            // links the accessor to its parameter, so renaming the property leaves the key
            // unchanged.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
    }
}
