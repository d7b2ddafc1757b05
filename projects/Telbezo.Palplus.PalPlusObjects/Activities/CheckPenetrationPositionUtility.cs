/*
 * Defines the CheckPenetrationPositionUtility activity as an ActivityData subclass with two
 * parameters, a machine object and a robot arm. Both are MachineObjectReference values reached
 * through ParameterAccessor instances created on each property read.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CheckPenetrationPositionUtility")]
    public class CheckPenetrationPositionUtility : ActivityData
    {
        internal CheckPenetrationPositionUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public CheckPenetrationPositionUtility() : base()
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
				return typeof(CheckPenetrationPositionUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> MachineObject
        {
            get 
            {
                // The key is the lowercase "machineObject", while the property is MachineObject.
                // Only the string reaches the accessor, so keep it as written when renaming the
                // property.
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
