/*
 * Declares the SetStandbyTemperature activity as an ActivityData subclass with a
 * MachineObjectReference Target, a double StandbyTemperature and a bool CommitImmediately. Each is
 * reached through a ParameterAccessor keyed by its property name.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "SetStandbyTemperature")]
    public class SetStandbyTemperature : ActivityData
    {
        internal SetStandbyTemperature(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public SetStandbyTemperature() : base()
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
				// The attribute lookup uses reflection on every access and throws through [0] if
				// the attribute is missing.
				return typeof(SetStandbyTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<double> StandbyTemperature
        {
            get 
            {
                // No unit or range is applied to the temperature here; it is a plain double
                // parameter, as Temperature is on SetTemperature.
                return new ParameterAccessor<double>(this, "StandbyTemperature");
            }
        }

        public ParameterAccessor<bool> CommitImmediately
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "CommitImmediately");
            }
        }
    }
}
