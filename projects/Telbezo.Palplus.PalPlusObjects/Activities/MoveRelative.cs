/*
 * Declares the MoveRelative activity as an ActivityData subclass holding a MachineObjectReference
 * ReferencePoint, three per-axis double movements, a double AccelerationFactor, an int DrfOption
 * and a bool ForceDirectMovement. The properties carry no fields; each read makes a
 * ParameterAccessor bound to this instance and the parameter's string key. Its key strings overlap
 * those of MoveToPosition, though the two are separate activity types with separate attributes.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "MoveRelative")]
    public class MoveRelative : ActivityData
    {
        internal MoveRelative(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public MoveRelative() : base()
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
				return typeof(MoveRelative).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ReferencePoint
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ReferencePoint");
            }
        }

        public ParameterAccessor<double> MovementX
        {
            get 
            {
                // MovementX, MovementY and MovementZ are independent keys, and no combination of
                // the three axes is checked or normalised here.
                return new ParameterAccessor<double>(this, "MovementX");
            }
        }

        public ParameterAccessor<double> MovementY
        {
            get 
            {
                return new ParameterAccessor<double>(this, "MovementY");
            }
        }

        public ParameterAccessor<double> MovementZ
        {
            get 
            {
                return new ParameterAccessor<double>(this, "MovementZ");
            }
        }

        public ParameterAccessor<double> AccelerationFactor
        {
            get 
            {
                return new ParameterAccessor<double>(this, "AccelerationFactor");
            }
        }

        public ParameterAccessor<int> DrfOption
        {
            get 
            {
                // DrfOption is an int, and its accepted values are not checked in this class.
                return new ParameterAccessor<int>(this, "DrfOption");
            }
        }

        public ParameterAccessor<bool> ForceDirectMovement
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "ForceDirectMovement");
            }
        }
    }
}
