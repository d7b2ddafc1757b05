using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This command uses a Extra Function to write the robot arm global variable 
    /// RobArmStandbyTemperature with the desired robot arm standby temperature.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetStandbyTemperatureUtility")]
    public class SetStandbyTemperatureUtility : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a SetStandbyTemperatureUtility view.
        /// </summary>
        internal SetStandbyTemperatureUtility(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type SetStandbyTemperatureUtility.
        /// </summary>
		public SetStandbyTemperatureUtility()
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
                return (ModelObjectAttribute)((typeof(SetStandbyTemperatureUtility))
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
                // Stored under lower-camel "machineObject", matching the other utility activities;
                // the casing must not change.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
