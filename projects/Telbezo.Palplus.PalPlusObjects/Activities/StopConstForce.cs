using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Stops the constant force command issued by a ConstForce command.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StopConstForce")]
    public class StopConstForce : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a StopConstForce view; it has no parameters and ends the
        /// force started by ConstForce.
        /// </summary>
        internal StopConstForce(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type StopConstForce.
        /// </summary>
		public StopConstForce()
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
                return (ModelObjectAttribute)((typeof(StopConstForce))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }
    }
}
