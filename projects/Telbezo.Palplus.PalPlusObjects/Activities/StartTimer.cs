using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// StartTimer starts a timer with the specified timer number. After the specified 
    /// amount of time has expired, the duration will be compared to the expected duration. 
    /// If the duration exceeds the expected duration, a MPR alert (method alert) will 
    /// be created and is viewable in the PalPlus logging system. 
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StartTimer")]
    public class StartTimer : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a StartTimer view.
        /// </summary>
        internal StartTimer(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type StartTimer.
        /// </summary>
		public StartTimer()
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
        /// Reflection lookup on each access; the attribute name "StartTimer" is the registered type
        /// name.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(StartTimer))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Timer contains the number of the timer to run. 
        /// </summary>		
		public ParameterAccessor<Int32> Timer
                {
            // The timer number identifies which timer is started; a second StartTimer with the
            // same number refers to the same timer.
            get
            {
                return new ParameterAccessor<Int32>(this, "Timer");
            }
        }
    }
}
