using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This is an extension of procedures, which are defined outside the basic 
    /// robot arm functionality. By an ExtraFunctionCommand, it is possible to start 
    /// these procedures. Usage = 4, calibration current for collision detection and 
    /// touchdown.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CalibrateRobotArmCurrent")]
    public class CalibrateRobotArmCurrent : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a CalibrateRobotArmCurrent view.
        /// </summary>
        internal CalibrateRobotArmCurrent(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type CalibrateRobotArmCurrent.
        /// </summary>
		public CalibrateRobotArmCurrent()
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
                return (ModelObjectAttribute)((typeof(CalibrateRobotArmCurrent))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Usage = 4, TOUCHDOWN 
        /// </summary>		
		public ParameterAccessor<Int32> Usage
                {
            get
            {
                // A raw Int32 code passed to the extra function; 4 selects the touchdown and
                // collision current calibration.
                return new ParameterAccessor<Int32>(this, "Usage");
            }
        }
    }
}
