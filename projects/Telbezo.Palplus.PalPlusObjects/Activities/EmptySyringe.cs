using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// EmptySyringe resets the syringe used for liquid operations performed by the 
    /// Robot Arm. Normally, this activity is performed at the end of every method run. 
    /// Starting from the current position of the syringe, it cranks the needle until 
    /// it hits the bottom of its travel and then cranks it back up a preset amount so 
    /// it isn’t at the very bottom. Since this should be the same position each time, 
    /// this acts as the reset for the syringe. The syringe is also used for liquid operations 
    /// performed by Direct Control. The Home position (where it is put by a Robot Arm 
    /// Homing cycle and when No Robot Arm was connected at system power on) is set in 
    /// conjunction with TELBEZO Tech Support. Caution Liquids will be ejected from the end 
    /// of the needle if this activity is used with the Robot Arm in a position where 
    /// there is liquids available on the tip of the needle. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "EmptySyringe")]
    public class EmptySyringe : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as an EmptySyringe view.
        /// </summary>
        internal EmptySyringe(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type EmptySyringe.
        /// </summary>
		public EmptySyringe()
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
        /// Reflection lookup on each access; indexing zero assumes the single ModelObject attribute
        /// declared above.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(EmptySyringe))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// The flow rate determines how fast the Robot Arm needle is driven up 
        /// or down during this liquid operation. SyringeFlowRate is in units of ul/s; therefore, 
        /// the lower the value the slower the needle moves. This parameter is setup by 
        /// TELBEZO and should never be changed by an end user or Standard Operating Procedure 
        /// manual. 
        /// </summary>		
		public ParameterAccessor<Double> FlowRate
                {
            // Units are microlitres per second, so a lower value drives the syringe more slowly;
            // example: 5 ul/s takes 10 s to move 50 ul.
            get
            {
                return new ParameterAccessor<Double>(this, "FlowRate");
            }
        }
    }
}
