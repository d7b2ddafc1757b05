/*
 * Declares the DetectTarget activity as an ActivityData subclass with eleven parameters: six
 * doubles for the search and collision-retraction distances and speeds and a detection current,
 * four bools, and an int TouchdownMode. Every property returns a new ParameterAccessor bound to
 * this instance and a string key that matches the property name, so the class itself keeps no
 * parameter fields.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "DetectTarget")]
    public class DetectTarget : ActivityData
    {
        /// <summary>
        /// Internal constructor, so only this assembly can wrap an existing ActivityData as a
        /// DetectTarget; the object goes straight to the base constructor.
        /// </summary>
        internal DetectTarget(ActivityData dataObject)
            : base(dataObject)
        {
        }

		/// <summary>
		/// Public parameterless constructor for creating a new DetectTarget with whatever defaults
		/// the base class sets.
		/// </summary>
		public DetectTarget() : base()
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
				return typeof(DetectTarget).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<double> SearchDistance
        {
            get 
            {
                // The distance and speed parameters are plain doubles; this class applies no unit,
                // sign or range check to them.
                return new ParameterAccessor<double>(this, "SearchDistance");
            }
        }

        public ParameterAccessor<double> SearchReleaseDistance
        {
            get 
            {
                return new ParameterAccessor<double>(this, "SearchReleaseDistance");
            }
        }

        public ParameterAccessor<double> SearchSpeed
        {
            get 
            {
                return new ParameterAccessor<double>(this, "SearchSpeed");
            }
        }

        public ParameterAccessor<double> CollisionRetractionDistance
        {
            get 
            {
                return new ParameterAccessor<double>(this, "CollisionRetractionDistance");
            }
        }

        public ParameterAccessor<double> CollisionRetractionSpeed
        {
            get 
            {
                return new ParameterAccessor<double>(this, "CollisionRetractionSpeed");
            }
        }

        public ParameterAccessor<double> DetectionCurrent
        {
            get 
            {
                return new ParameterAccessor<double>(this, "DetectionCurrent");
            }
        }

        public ParameterAccessor<bool> Retry
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "Retry");
            }
        }

        public ParameterAccessor<bool> AllowPenetratedDetection
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "AllowPenetratedDetection");
            }
        }

        public ParameterAccessor<bool> SynchronizedMove
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "SynchronizedMove");
            }
        }

        public ParameterAccessor<bool> IsBottomSense
        {
            get 
            {
                return new ParameterAccessor<bool>(this, "IsBottomSense");
            }
        }

        public ParameterAccessor<int> TouchdownMode
        {
            get 
            {
                // TouchdownMode is an int, and its valid values are not checked here.
                return new ParameterAccessor<int>(this, "TouchdownMode");
            }
        }
    }
}
