/*
 * Declares the HomeYAxis activity as an ActivityData subclass with a single bool parameter,
 * IdxToEdgeTolerance, read through a ParameterAccessor keyed by that same name.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "HomeYAxis")]
    public class HomeYAxis : ActivityData
    {
        internal HomeYAxis(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public HomeYAxis() : base()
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
				// Reflection runs on every TypeName read, and the [0] index throws if the
				// ModelObject attribute is removed.
				return typeof(HomeYAxis).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<bool> IdxToEdgeTolerance
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "IdxToEdgeTolerance");
            }
        }
    }
}
