/*
 * Defines the CheckReferencePositionUtility activity, an ActivityData subclass with the same two
 * MachineObjectReference parameters as the penetration check. Each is obtained through a new
 * ParameterAccessor keyed by a lowercase string.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CheckReferencePositionUtility")]
    public class CheckReferencePositionUtility : ActivityData
    {
        internal CheckReferencePositionUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public CheckReferencePositionUtility() : base()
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
				return typeof(CheckReferencePositionUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get 
            {
                // Both keys here, "machineObject" and "robotArm", start in lowercase, unlike their
                // properties. Only the string is handed to the accessor, so it must stay as
                // written even if the property is renamed.
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "machineObject");
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> RobotArm
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "robotArm");
            }
        }
    }
}
