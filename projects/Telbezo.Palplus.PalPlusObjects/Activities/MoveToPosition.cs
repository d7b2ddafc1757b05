/*
 * Declares the MoveToPosition activity as an ActivityData subclass with a MachineObjectReference
 * ReferencePoint, per-axis double movements, double SearchDistance and AccelerationFactor values,
 * and the bools UseTouchDown and ForceDirectMovement. Each property builds a ParameterAccessor
 * bound to this instance and a string key identical to the property name, so the class holds no
 * parameter values itself.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "MoveToPosition")]
    public class MoveToPosition : ActivityData
    {
        /// <summary>
        /// Internal constructor that hands an existing ActivityData to the base, so code in this
        /// assembly can build a MoveToPosition from one.
        /// </summary>
        internal MoveToPosition(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public MoveToPosition() : base()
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
				return typeof(MoveToPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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

        public ParameterAccessor<double> SearchDistance
        {
            get 
            {
                // SearchDistance and UseTouchDown are keys this activity has that MoveRelative
                // lacks; MoveRelative instead carries an int DrfOption. Shared keys such as
                // MovementX are spelled identically in both.
                return new ParameterAccessor<double>(this, "SearchDistance");
            }
        }

        public ParameterAccessor<double> AccelerationFactor
        {
            get 
            {
                return new ParameterAccessor<double>(this, "AccelerationFactor");
            }
        }

        public ParameterAccessor<bool> UseTouchDown
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "UseTouchDown");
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
