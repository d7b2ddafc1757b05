/*
 * Declares the HomeAxisUtility activity as an ActivityData subclass with one
 * MachineObjectReference parameter, exposed as MachineObject.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "HomeAxisUtility")]
    public class HomeAxisUtility : ActivityData
    {
        internal HomeAxisUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public HomeAxisUtility() : base()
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
				return typeof(HomeAxisUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get 
            {
                // The key is the lowercase "machineObject", which matches the other utility
                // activities rather than the property name. Keep the string as written when
                // renaming the property.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }
    }
}
