using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to move fine positioning along the z-axis by configured GrabDistance of active linear syringe gripper needle guide (NeedleGuidePreferences[Stepper:12])
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSGrabObject")]
    public class GLSGrabObject : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal GLSGrabObject(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GLSGrabObject"/> class.
        /// </summary>
        public GLSGrabObject() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "GLSGrabObject" from the attribute, the same text as the class name.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the ModelObject attribute is ever removed
                // from the class.
                return typeof(GLSGrabObject).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity GrabDistance
        /// </summary>
        public ParameterAccessor<double> GrabDistance
        {
          // GrabDistance is the z-axis travel named in the class summary. It is a plain double
          // with no bounds checked here.
          get { return new ParameterAccessor<double>(this, "GrabDistance"); }
        }

        /// <summary>
        /// Gets the Code Activity RetractDistanceBefore
        /// </summary>
        public ParameterAccessor<double> RetractDistanceBefore
        {
          // The retract distances before and after the grab are independent parameters; setting
          // one does not affect the other.
          get { return new ParameterAccessor<double>(this, "RetractDistanceBefore"); }
        }

        /// <summary>
        /// Gets the Code Activity RetractDistanceAfter
        /// </summary>
        public ParameterAccessor<double> RetractDistanceAfter
        {
          get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
        }
    }
}
