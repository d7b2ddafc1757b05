/*
 * Declares the ResumeAgitator activity as an ActivityData subclass whose only parameter, Agitator,
 * is a MachineObjectReference read through a ParameterAccessor.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ResumeAgitator")]
    public class ResumeAgitator : ActivityData
    {
        internal ResumeAgitator(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public ResumeAgitator() : base()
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
				return typeof(ResumeAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Agitator
        {
            get 
            {
                // ResumeRotator keys its reference as "Target", but this activity uses the key
                // "Agitator", so the two strings are not interchangeable.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Agitator");
            }
        }
    }
}
