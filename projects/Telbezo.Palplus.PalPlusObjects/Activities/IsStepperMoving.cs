using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity IsStepperMoving
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "IsStepperMoving")]
    public class IsStepperMoving : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal IsStepperMoving(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsStepperMoving"/> class.
        /// </summary>
        public IsStepperMoving() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "IsStepperMoving" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] assumes the attribute exists; reflection runs on every access.
                return typeof(IsStepperMoving).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // Target is the only parameter. No result parameter is declared in this class.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }
}
