using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This command writes global variable RobArmAct_Begin to robot arm controller 
    /// to turn off power to the robot arm axes.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "DisableRobotArmUtility")]
    public class DisableRobotArmUtility : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a DisableRobotArmUtility view.
        /// </summary>
        internal DisableRobotArmUtility(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type DisableRobotArmUtility.
        /// </summary>
		public DisableRobotArmUtility()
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
                return (ModelObjectAttribute)((typeof(DisableRobotArmUtility))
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
                // Stored under lower-camel "machineObject", as in EnableRobotArmUtility, which
                // turns the power back on.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
