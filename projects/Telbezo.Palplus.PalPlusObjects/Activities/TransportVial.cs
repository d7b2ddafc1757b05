/*
 * Declares the TransportVial activity as an ActivityData subclass with nine parameters: the
 * MachineObjectReference values Source and Destination, the ints DestinationIndex, Home and
 * MotionOption, the bools LeaveObject and LeaveDrawerOpen, and the doubles
 * NeedleTransportPenetrationDepth and MotionFactor. Every property builds a new ParameterAccessor
 * bound to this instance and a key string equal to its name, and the class holds no values itself.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "TransportVial")]
    public class TransportVial : ActivityData
    {
        internal TransportVial(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public TransportVial() : base()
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
				return typeof(TransportVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Source
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Source");
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Destination
        {
            get 
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Destination");
            }
        }

        public ParameterAccessor<int> DestinationIndex
        {
            get 
            {
                // DestinationIndex is an int, and this class checks no bound against Destination.
                return new ParameterAccessor<int>(this, "DestinationIndex");
            }
        }

        public ParameterAccessor<int> Home
        {
            get 
            {
                // Home is an int, not a bool or a reference, and its values are not checked here.
                return new ParameterAccessor<int>(this, "Home");
            }
        }

        /// <summary>
        /// This property shares its name with the LeaveObject activity class in this namespace.
        /// Within TransportVial, the simple name in an expression refers to this property.
        /// </summary>
        public ParameterAccessor<bool> LeaveObject
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "LeaveObject");
            }
        }

        public ParameterAccessor<bool> LeaveDrawerOpen
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "LeaveDrawerOpen");
            }
        }

        public ParameterAccessor<double> NeedleTransportPenetrationDepth
        {
            get 
            {
                return new ParameterAccessor<double>(this, "NeedleTransportPenetrationDepth");
            }
        }

        public ParameterAccessor<double> MotionFactor
        {
            get 
            {
                // MotionFactor is a plain double with no range check here.
                return new ParameterAccessor<double>(this, "MotionFactor");
            }
        }

        public ParameterAccessor<int> MotionOption
        {
            get 
            {
                return new ParameterAccessor<int>(this, "MotionOption");
            }
        }
    }
}
