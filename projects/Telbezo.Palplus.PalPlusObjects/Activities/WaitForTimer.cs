/*
 * Declares the WaitForTimer activity as an ActivityData subclass with an int Timer and two
 * doubles, Time and Tolerance. Each is read through a fresh ParameterAccessor keyed by its
 * property name.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "WaitForTimer")]
    public class WaitForTimer : ActivityData
    {
        internal WaitForTimer(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public WaitForTimer() : base()
        {
        }

		public static string TypeName
		{
			get 
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				return typeof(WaitForTimer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<int> Timer
        {
            get 
            {
                // Timer is an int while Time is a double. They are separate keys, and nothing here
                // relates one to the other or checks either for zero.
                return new ParameterAccessor<int>(this, "Timer");
            }
        }

        public ParameterAccessor<double> Time
        {
            get 
            {
                return new ParameterAccessor<double>(this, "Time");
            }
        }

        public ParameterAccessor<double> Tolerance
        {
            get 
            {
                return new ParameterAccessor<double>(this, "Tolerance");
            }
        }
    }
}
