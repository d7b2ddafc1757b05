using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// CalibrateAxes performs a shortened reinitialization of the robot arm 
    /// axes that are installed and allows the robot arm syringe needle to be homed if a liquid handling module or plate carrier 
    /// is present for the robot arm to home against.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CalibrateAxes")]
    public class CalibrateAxes : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a CalibrateAxes view; no parameters are declared, so the
        /// robot arm decides which axes to calibrate.
        /// </summary>
        internal CalibrateAxes(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type CalibrateAxes.
        /// </summary>
		public CalibrateAxes()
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
                return (ModelObjectAttribute)((typeof(CalibrateAxes))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }
    }
}
