/*
 * Declares the Depenetrate activity as an ActivityData subclass with two parameters, a bool
 * WipeOff and a double DepthReduction. Each is read through a ParameterAccessor created anew on
 * every property access.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "Depenetrate")]
    public class Depenetrate : ActivityData
    {
        internal Depenetrate(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public Depenetrate() : base()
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
				return typeof(Depenetrate).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<bool> WipeOff
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "WipeOff");
            }
        }

        public ParameterAccessor<double> DepthReduction
        {
            get 
            {
                // The double type is the only constraint this class places on DepthReduction; no
                // unit or range check happens here.
                return new ParameterAccessor<double>(this, "DepthReduction");
            }
        }
    }
}
