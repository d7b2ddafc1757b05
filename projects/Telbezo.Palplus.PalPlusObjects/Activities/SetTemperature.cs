/*
 * Declares the SetTemperature activity as an ActivityData subclass with a MachineObjectReference
 * Target, double Temperature and Tolerance values, and the bools MonitorTemperature and Wait. Each
 * property allocates a ParameterAccessor bound to this instance and a key string equal to its
 * name, so the class keeps no values of its own.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "SetTemperature")]
    public class SetTemperature : ActivityData
    {
        internal SetTemperature(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public SetTemperature() : base()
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
				return typeof(SetTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<double> Temperature
        {
            get 
            {
                return new ParameterAccessor<double>(this, "Temperature");
            }
        }

        public ParameterAccessor<double> Tolerance
        {
            get 
            {
                // Tolerance shares its key string with WaitForTimer's Tolerance, but each accessor
                // is bound to its own activity, so the two values do not mix.
                return new ParameterAccessor<double>(this, "Tolerance");
            }
        }

        public ParameterAccessor<bool> MonitorTemperature
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "MonitorTemperature");
            }
        }

        public ParameterAccessor<bool> Wait
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "Wait");
            }
        }
    }
}
