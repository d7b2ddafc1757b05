using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Sets the distances, speed and magnet delay the gripper uses to grab an 
    /// object, or resets them.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTSetGrabObject")]
    public class GSTSetGrabObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a GSTSetGrabObject view.
        /// </summary>
        internal GSTSetGrabObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type GSTSetGrabObject.
        /// </summary>
		public GSTSetGrabObject()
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
                return (ModelObjectAttribute)((typeof(GSTSetGrabObject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Reset 
        /// </summary>		
		public ParameterAccessor<Boolean> Reset
                {
            get
            {
                return new ParameterAccessor<Boolean>(this, "Reset");
            }
        }
        /// <summary>
        /// Grab Distance dimension (mm) is adding or lowering of the height 
        /// of the arm by this dimension before the object is touched. 
        /// </summary>		
		public ParameterAccessor<Double> GrabDistance
                {
            get
            {
                // Distance in mm; its sign decides whether the arm height is raised or lowered
                // before touching the object.
                return new ParameterAccessor<Double>(this, "GrabDistance");
            }
        }
        /// <summary>
        /// Grab Speed 
        /// </summary>		
		public ParameterAccessor<Double> GrabSpeed
                {
            get
            {
                return new ParameterAccessor<Double>(this, "GrabSpeed");
            }
        }
        /// <summary>
        /// Retract Distance Before dimension (mm) is raising or lowering of 
        /// the height of the arm by this dimension. 
        /// </summary>		
		public ParameterAccessor<Double> RetractDistanceBefore
                {
            get
            {
                return new ParameterAccessor<Double>(this, "RetractDistanceBefore");
            }
        }
        /// <summary>
        /// Retract Distance After dimension (mm) is raising of the height of 
        /// the gripper arm by this dimension. 
        /// </summary>		
		public ParameterAccessor<Double> RetractDistanceAfter
                {
            get
            {
                // Raises the gripper arm by this many mm after the grab, once the MagnetDelay wait
                // is over.
                return new ParameterAccessor<Double>(this, "RetractDistanceAfter");
            }
        }
        /// <summary>
        /// Magnet Delay dimension (seconds) - defines the waiting time after 
        /// each movement against a vial and lifting of the arm (Retract Distance After). 
        /// </summary>		
		public ParameterAccessor<Double> MagnetDelay
                {
            get
            {
                // In seconds; example: 0.5 waits half a second after each move against a vial
                // before lifting.
                return new ParameterAccessor<Double>(this, "MagnetDelay");
            }
        }
    }
}
