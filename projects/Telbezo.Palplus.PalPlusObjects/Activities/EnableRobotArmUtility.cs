using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Writes RCC data block and switches on RCC via cRCCMotorStateCommand. This 
    /// will enable power to the robot arm.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "EnableRobotArmUtility")]
    public class EnableRobotArmUtility : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as an EnableRobotArmUtility view.
        /// </summary>
        internal EnableRobotArmUtility(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type EnableRobotArmUtility.
        /// </summary>
		public EnableRobotArmUtility()
            : base()
        { }

        /// <summary>
        /// Type name of this model class
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reflection lookup on each access; requires exactly one ModelObject attribute.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(EnableRobotArmUtility))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Machine Object reference to which this command is being written (i.e. Robot Arm)
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> MachineObject
                {
            get
            {
                // The stored parameter name is lower-camel "machineObject" while the property is
                // MachineObject; the string must keep this casing to match.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
