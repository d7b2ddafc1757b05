/*
 * Declares the StartPurgeSyringe activity as an ActivityData subclass with one int parameter,
 * Timer, reached through a ParameterAccessor keyed "Timer".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "StartPurgeSyringe")]
    public class StartPurgeSyringe : ActivityData
    {
        internal StartPurgeSyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public StartPurgeSyringe() : base()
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
				return typeof(StartPurgeSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<int> Timer
        {
            get 
            {
                // WaitForTimer also has an int Timer under the same key, but each accessor is
                // bound to its own activity instance.
                return new ParameterAccessor<int>(this, "Timer");
            }
        }
    }
}
