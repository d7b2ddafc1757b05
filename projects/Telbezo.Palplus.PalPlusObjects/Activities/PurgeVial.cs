/*
 * Declares the PurgeVial activity as an ActivityData subclass with a MachineObjectReference Target
 * and two doubles, PurgeTime and PenetrationDepth. Each is reached through a ParameterAccessor
 * created on every property read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "PurgeVial")]
    public class PurgeVial : ActivityData
    {
        internal PurgeVial(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public PurgeVial() : base()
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
				// Passing false limits the attribute search to this class and ignores any
				// attribute on ActivityData.
				return typeof(PurgeVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<double> PurgeTime
        {
            get 
            {
                // PurgeTime is a double, while the Timer parameters on StartPurgeSyringe and
                // WaitForTimer are ints; units are not stated or converted here.
                return new ParameterAccessor<double>(this, "PurgeTime");
            }
        }

        public ParameterAccessor<double> PenetrationDepth
        {
            get 
            {
                return new ParameterAccessor<double>(this, "PenetrationDepth");
            }
        }
    }
}
