/*
 * Describes the CapObject activity as an ActivityData subclass with four named parameters: two
 * MachineObjectReference values (Target and Capper), an int CapperIndex and a bool Dispose. Each
 * property builds a fresh ParameterAccessor from this instance and a string key, and TypeName
 * reads the class's ModelObject attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CapObject")]
    public class CapObject : ActivityData
    {
        /// <summary>
        /// Internal, so only this assembly can build one from an existing ActivityData, which is
        /// passed unchanged to the base constructor.
        /// </summary>
        internal CapObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public CapObject() : base()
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
				// Passing false skips inherited attributes, so the lookup sees only the attribute
				// placed on CapObject itself.
				return typeof(CapObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Capper
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Capper");
            }
        }

        public ParameterAccessor<int> CapperIndex
        {
            get 
            {
                return new ParameterAccessor<int>(this, "CapperIndex");
            }
        }

        public ParameterAccessor<bool> Dispose
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "Dispose");
            }
        }
    }
}
