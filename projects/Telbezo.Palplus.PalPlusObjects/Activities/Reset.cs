using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Resets the Robot Arm coordinates used for Cartesian moves, invokes the 
    /// Move to Home/Calibrate command and releases the pipettor syringe fluid.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "Reset")]
    public class Reset : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a Reset view; no parameters are declared.
        /// </summary>
        internal Reset(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type Reset.
        /// </summary>
		public Reset()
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
                return (ModelObjectAttribute)((typeof(Reset))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }
    }
}
