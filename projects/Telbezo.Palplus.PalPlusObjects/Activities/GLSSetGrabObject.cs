/*
 * Declares the GLSSetGrabObject activity as an ActivityData subclass with a bool Reset and three
 * double distances: GrabDistance, RetractDistanceBefore and RetractDistanceAfter. Each property
 * wraps this instance and a string key in a new ParameterAccessor.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "GLSSetGrabObject")]
    public class GLSSetGrabObject : ActivityData
    {
        internal GLSSetGrabObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

		/// <summary>
		/// Public parameterless constructor for a fresh activity; the internal one beside it wraps
		/// existing ActivityData instead.
		/// </summary>
		public GLSSetGrabObject() : base()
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
				return typeof(GLSSetGrabObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<bool> Reset
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "Reset");
            }
        }

        public ParameterAccessor<double> GrabDistance
        {
            get 
            {
                return new ParameterAccessor<double>(this, "GrabDistance");
            }
        }

        public ParameterAccessor<double> RetractDistanceBefore
        {
            get 
            {
                // The Before and After retract distances use separate keys. Swapping the strings
                // would silently swap which value each property addresses.
                return new ParameterAccessor<double>(this, "RetractDistanceBefore");
            }
        }

        public ParameterAccessor<double> RetractDistanceAfter
        {
            get 
            {
                return new ParameterAccessor<double>(this, "RetractDistanceAfter");
            }
        }
    }
}
