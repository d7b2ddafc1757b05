/*
 * Declares the DispenseSyringe activity as an ActivityData subclass with two double parameters,
 * Volume and FlowRate. Each is accessed through a ParameterAccessor keyed by the same string as
 * the property name.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "DispenseSyringe")]
    public class DispenseSyringe : ActivityData
    {
        internal DispenseSyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public DispenseSyringe() : base()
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
				return typeof(DispenseSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<double> Volume
        {
            get 
            {
                // The class only hands out accessors and never sees the values, so no check on a
                // zero or negative volume or flow happens here.
                return new ParameterAccessor<double>(this, "Volume");
            }
        }

        public ParameterAccessor<double> FlowRate
        {
            get 
            {
                return new ParameterAccessor<double>(this, "FlowRate");
            }
        }
    }
}
