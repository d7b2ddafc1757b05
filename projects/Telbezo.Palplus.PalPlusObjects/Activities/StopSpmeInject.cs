using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Checks if the injection has finished, and if necessary pulls the syringe 
    /// out and retracts it vertically.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StopSpmeInject")]
    public class StopSpmeInject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a StopSpmeInject view; this activity declares no
        /// parameters of its own.
        /// </summary>
        internal StopSpmeInject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type StopSpmeInject.
        /// </summary>
		public StopSpmeInject()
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
                return (ModelObjectAttribute)((typeof(StopSpmeInject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }
    }
}
