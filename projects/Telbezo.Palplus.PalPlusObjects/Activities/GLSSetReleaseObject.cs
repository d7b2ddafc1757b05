using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// The GLSSetReleaseObject command is used in conjunction with the GLSRelease 
    /// command for releasing a GLS. The ReleaseObject “arms” the release function 
    /// so that the subsequent GLSRelease command will cause the GLS to rotate to 
    /// the "Releasing position". It is also a way to move the arms to a stacking 
    /// position.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSSetReleaseObject")]
    public class GLSSetReleaseObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a GLSSetReleaseObject view.
        /// </summary>
        internal GLSSetReleaseObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type GLSSetReleaseObject.
        /// </summary>
		public GLSSetReleaseObject()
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
                return (ModelObjectAttribute)((typeof(GLSSetReleaseObject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Reset, when checked, resets the GLSReleaseObjectHeight to zero thereby 
        /// placing the GLS arms back in the "Grabbing position". 
        /// </summary>		
		public ParameterAccessor<Boolean> Reset
                {
            get
            {
                // When true, sets GLSReleaseObjectHeight back to zero so the arms return to the
                // grabbing position, undoing the armed release.
                return new ParameterAccessor<Boolean>(this, "Reset");
            }
        }
        /// <summary>
        /// Release Object - RetractDistanceAfter dimension (mm) is lowering 
        /// the height of the arm by this dimension after the object has been touched on 
        /// the bottom side. 
        /// </summary>		
		public ParameterAccessor<Double> RetractDistanceAfter
                {
            get
            {
                // Distance in mm the arm is lowered after the object's bottom side is touched.
                return new ParameterAccessor<Double>(this, "RetractDistanceAfter");
            }
        }
    }
}
