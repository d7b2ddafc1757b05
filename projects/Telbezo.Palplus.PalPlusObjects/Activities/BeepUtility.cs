using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Uses a function that beeps with the specified frequency for the specified 
    /// duration. Note there cannot be more than one "beep instance" active at any time. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "BeepUtility")]
    public class BeepUtility : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a BeepUtility view.
        /// </summary>
        internal BeepUtility(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type BeepUtility.
        /// </summary>
		public BeepUtility()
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
                return (ModelObjectAttribute)((typeof(BeepUtility))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Machine Object reference to which this command is communicating (i.e. Robot Arm). This value is always 
        /// Robot Arm for this command. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> MachineObject
                {
            get
            {
                // Stored under lower-camel "machineObject"; for this command it always names the
                // robot arm.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
        /// <summary>
        /// Duration is the amount of time to beep, in seconds. To beep 
        /// continuously, specify zero for the Duration parameter. To reduce potential 
        /// confusion with a beep, use the StopBeep activity to cease an indefinitely 
        /// playing beep. Note that indefinitely playing beeps will occur between 
        /// method runs during idle. 
        /// </summary>		
		public ParameterAccessor<Double> Duration
                {
            get
            {
                // Zero means an endless beep that lasts past the run into idle until a StopBeep
                // activity ends it; only one beep can be active at a time.
                return new ParameterAccessor<Double>(this, "Duration");
            }
        }
        /// <summary>
        /// Frequency is the frequency in hertz. 
        /// </summary>		
		public ParameterAccessor<Double> Frequency
                {
            get
            {
                return new ParameterAccessor<Double>(this, "Frequency");
            }
        }
    }
}
