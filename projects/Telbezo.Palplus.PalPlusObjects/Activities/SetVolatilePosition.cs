/*
 * Declares the SetVolatilePosition activity as an ActivityData subclass with two
 * MachineObjectReference parameters, Target and Position, plus two ints, Type and PositionIndex.
 * Each is read through a ParameterAccessor created on every access.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using System;

	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "SetVolatilePosition")]
    public class SetVolatilePosition : ActivityData
    {
        /// <summary>
        /// Internal constructor that passes existing ActivityData to the base; only this assembly
        /// can call it.
        /// </summary>
        internal SetVolatilePosition(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public SetVolatilePosition() : base()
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
				return typeof(SetVolatilePosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Type is an int, and its valid values are not checked in this class.
        /// </summary>
        public ParameterAccessor<int> Type
        {
            get 
            {
                return new ParameterAccessor<int>(this, "Type");
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Position
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Position");
            }
        }

        public ParameterAccessor<int> PositionIndex
        {
            get 
            {
                // PositionIndex is a plain int, and no lower or upper bound against the Position
                // object is enforced here.
                return new ParameterAccessor<int>(this, "PositionIndex");
            }
        }
    }
}
