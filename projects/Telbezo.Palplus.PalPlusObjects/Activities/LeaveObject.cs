/*
 * Declares the LeaveObject activity as an ActivityData subclass with a double StripDistance and
 * two bools, LeaveDrawerOpen and WipeOff. Each is reached through a new ParameterAccessor on every
 * property read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "LeaveObject")]
    public class LeaveObject : ActivityData
    {
        internal LeaveObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public LeaveObject() : base()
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
				return typeof(LeaveObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<double> StripDistance
        {
            get 
            {
                return new ParameterAccessor<double>(this, "StripDistance");
            }
        }

        public ParameterAccessor<bool> LeaveDrawerOpen
        {
            get 
            {
                // LeaveDrawerOpen and WipeOff use the same key strings as the matching properties
                // on TransportVial and Depenetrate, but each accessor is bound to its own activity
                // instance.
                return new ParameterAccessor<bool>(this, "LeaveDrawerOpen");
            }
        }

        public ParameterAccessor<bool> WipeOff
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "WipeOff");
            }
        }
    }
}
