using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// DetectObjectContainer detects the container of a machine object at the 
    /// specified position of the target machine object.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "DetectObjectContainer")]
    public class DetectObjectContainer : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a DetectObjectContainer view.
        /// </summary>
        internal DetectObjectContainer(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type DetectObjectContainer.
        /// </summary>
		public DetectObjectContainer()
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
                return (ModelObjectAttribute)((typeof(DetectObjectContainer))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target the machine object that is being targeted in this command. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Index index number for the well in the machine object layout. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            get
            {
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// Search Distance, in mm 
        /// </summary>		
		public ParameterAccessor<Double> SearchDistance
                {
            get
            {
                // Search distance in mm sets how far detection looks for the container.
                return new ParameterAccessor<Double>(this, "SearchDistance");
            }
        }
        /// <summary>
        /// Detection Current is the tighteness of detection 
        /// </summary>		
		public ParameterAccessor<Double> DetectionCurrent
                {
            get
            {
                // Sets how tight detection is; changing it changes when a container counts as
                // found.
                return new ParameterAccessor<Double>(this, "DetectionCurrent");
            }
        }
        /// <summary>
        /// Evaluate Container Collision 
        /// </summary>		
		public ParameterAccessor<Boolean> EvaluateContainerCollision
                {
            get
            {
                // Decides whether a collision with the container is evaluated during detection.
                return new ParameterAccessor<Boolean>(this, "EvaluateContainerCollision");
            }
        }
    }
}
