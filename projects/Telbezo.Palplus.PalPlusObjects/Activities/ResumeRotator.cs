/*
 * Declares the ResumeRotator activity as an ActivityData subclass with a single
 * MachineObjectReference parameter keyed "Target".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ResumeRotator")]
    public class ResumeRotator : ActivityData
    {
        /// <summary>
        /// Internal, so only this assembly can build one from existing ActivityData.
        /// </summary>
        internal ResumeRotator(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public ResumeRotator() : base()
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
				return typeof(ResumeRotator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                // A new accessor is made on each read, so repeated calls return distinct objects
                // bound to the same instance and key.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
    }
}
