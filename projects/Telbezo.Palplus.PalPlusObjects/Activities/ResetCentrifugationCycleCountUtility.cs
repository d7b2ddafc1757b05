using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This command resets the selected centrifugation cycle count.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetCentrifugationCycleCountUtility")]
    public class ResetCentrifugationCycleCountUtility : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a ResetCentrifugationCycleCountUtility view.
        /// </summary>
        internal ResetCentrifugationCycleCountUtility(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type ResetCentrifugationCycleCountUtility.
        /// </summary>
		public ResetCentrifugationCycleCountUtility()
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
                return (ModelObjectAttribute)((typeof(ResetCentrifugationCycleCountUtility))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Selects the centrifugation cycle count to reset. 
        /// </summary>		
		public ParameterAccessor<Int32> Option
                {
            get
            {
                // An Int32 code selecting which count to reset; valid values are not checked here.
                return new ParameterAccessor<Int32>(this, "Option");
            }
        }
        /// <summary>
        /// Machine object to which this command applies. This value will always 
        /// be set to the Robot Arm. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> MachineObject
                {
            get
            {
                // Always set to the robot arm; stored under lower-camel "machineObject".
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
