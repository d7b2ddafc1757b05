using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Beeps with the specified frequency for the specified duration. There cannot 
    /// be more than one "beep instance" active at any time. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "Beep")]
    public class Beep : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a Beep view over the same parameters.
        /// </summary>
        internal Beep(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type Beep.
        /// </summary>
		public Beep()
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
        /// Looked up by reflection on each access; requires exactly one ModelObject attribute on
        /// Beep.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(Beep))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Duration is the amount of time to beep, in seconds. To beep continuously, 
        /// specify zero for the Duration parameter. To reduce potential confusion with a 
        /// beep, use the StopBeep activity to cease an indefinitely playing beep. Note 
        /// that indefinitely playing beeps will occur between method runs during idle. 
        /// </summary>		
		public ParameterAccessor<Double> Duration
                {
            // Zero means an endless beep that lasts past the run into idle until a StopBeep
            // activity ends it.
            get
            {
                return new ParameterAccessor<Double>(this, "Duration");
            }
        }
        /// <summary>
        /// Frequency is the frequency in hertz. 
        /// </summary>		
		public ParameterAccessor<Double> Frequency
                {
            // Stored as a Double, so a fractional hertz value is kept as entered.
            get
            {
                return new ParameterAccessor<Double>(this, "Frequency");
            }
        }
    }
}
