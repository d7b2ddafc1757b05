/*
 * Declares the CheckVialPositions activity as an ActivityData subclass with a single Target
 * parameter, a MachineObjectReference exposed through a ParameterAccessor keyed "Target".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CheckVialPositions")]
    public class CheckVialPositions : ActivityData
    {
        internal CheckVialPositions(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public CheckVialPositions() : base()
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
				// Looks up the ModelObject attribute by reflection on each access. TypeName
				// depends on it, and the [0] index throws if the attribute is missing.
				return typeof(CheckVialPositions).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
    }
}
