using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This command resets the syringe used for liquid operations performed by the Robot 
    /// Arm. Normally, this activity is performed at the end of every method run. Starting 
    /// from the current position of the syringe, it cranks the needle until it hits the 
    /// bottom of its travel and then cranks it back up a preset amount so it isn’t at 
    /// the very bottom. Since this should be the same position each time, this acts as 
    /// the reset for the syringe. The syringe is also used for liquid operations performed 
    /// by Direct Control. The Home position (where it is put by a Robot Arm Homing cycle 
    /// and when No Robot Arm was connected at system power on) is set in conjunction with 
    /// TELBEZO Tech Support. <b>Caution Liquids will be ejected from the end of the 
    /// needle if this activity is used with the Robot Arm in a position where there is 
    /// liquids available on the tip of the needle.</b>
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetSyringe")]
    public class ResetSyringe : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a ResetSyringe view; no parameters are declared, unlike
        /// EmptySyringe, which exposes FlowRate.
        /// </summary>
        internal ResetSyringe(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type ResetSyringe.
        /// </summary>
		public ResetSyringe()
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
                return (ModelObjectAttribute)((typeof(ResetSyringe))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }
    }
}
