using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Pause the agitator.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PauseAgitator")]
    public class PauseAgitator : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a PauseAgitator view.
        /// </summary>
        internal PauseAgitator(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type PauseAgitator.
        /// </summary>
		public PauseAgitator()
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
                return (ModelObjectAttribute)((typeof(PauseAgitator))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Agitator machine object for the agitator to be paused. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Agitator
                {
            get
            {
                // Names the agitator to pause; this is the only parameter.
                return new ParameterAccessor<MachineObjectReference>(this, "Agitator");
            }
        }
    }
}
