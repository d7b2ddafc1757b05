using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// ApproachObject moves the needle to a position above a specified target 
    /// with the desired offsets.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ApproachObject")]
    public class ApproachObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as an ApproachObject view.
        /// </summary>
        internal ApproachObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type ApproachObject.
        /// </summary>
		public ApproachObject()
            : base()
        { }

        /// <summary>
        /// Type name of this model class
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reflection lookup on each access; requires exactly one ModelObject attribute.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(ApproachObject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Selects the Machine Object that the needle is to be moved above. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                // Names the machine object whose position, plus the offsets below, defines where
                // the needle stops above it.
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Selects the index (if applicable) for operations where there are multiples 
        /// of the same equipment or module being used. This option should be changed when 
        /// a plate number or tip position is different within a method run. It’s reset 
        /// to one at the beginning of every method run. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            // The runtime resets this to one at the start of every method run, so an index set in
            // an earlier run does not carry over.
            get
            {
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// OpenCoverPlate 
        /// </summary>		
		public ParameterAccessor<Boolean> OpenCoverPlate
                {
            get
            {
                return new ParameterAccessor<Boolean>(this, "OpenCoverPlate");
            }
        }
        /// <summary>
        /// Motion factor 
        /// </summary>		
		public ParameterAccessor<Double> MotionFactor
                {
            get
            {
                return new ParameterAccessor<Double>(this, "MotionFactor");
            }
        }
        /// <summary>
        /// Motion option 
        /// </summary>		
		public ParameterAccessor<Int32> MotionOption
                {
            get
            {
                return new ParameterAccessor<Int32>(this, "MotionOption");
            }
        }
        /// <summary>
        /// The X tool offset is the distance from the center unit position of 
        /// the robot arm's syringe needle to the center needle position.  
        /// </summary>		
		public ParameterAccessor<Double> OffsetX
                {
            // The X, Y and Z offsets shift the approach point from the target position, in the
            // same units as the target coordinates.
            get
            {
                return new ParameterAccessor<Double>(this, "OffsetX");
            }
        }
        /// <summary>
        /// The Y tool offset is the distance from the center unit position of 
        /// the robot arm's syringe needle to the center needle position.  
        /// </summary>		
		public ParameterAccessor<Double> OffsetY
                {
            get
            {
                return new ParameterAccessor<Double>(this, "OffsetY");
            }
        }
        /// <summary>
        /// ApproachObject Z offset 
        /// </summary>		
		public ParameterAccessor<Double> OffsetZ
                {
            get
            {
                return new ParameterAccessor<Double>(this, "OffsetZ");
            }
        }
    }
}
