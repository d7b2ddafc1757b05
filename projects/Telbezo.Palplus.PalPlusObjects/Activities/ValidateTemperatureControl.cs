/*
 * Declares the ValidateTemperatureControl activity as an ActivityData subclass with a single
 * MachineObjectReference parameter keyed "Target".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ValidateTemperatureControl")]
    public class ValidateTemperatureControl : ActivityData
    {
        /// <summary>
        /// Internal, so only this assembly can build one from existing ActivityData.
        /// </summary>
        internal ValidateTemperatureControl(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public ValidateTemperatureControl() : base()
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
				// Reads the class's own ModelObject attribute by reflection on every call. Passing
				// false ignores inherited attributes, and the [0] index throws if none is present.
				return typeof(ValidateTemperatureControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
