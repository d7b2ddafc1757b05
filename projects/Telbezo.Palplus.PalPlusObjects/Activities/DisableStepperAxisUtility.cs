using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to disable all stepper motors.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "DisableStepperAxisUtility")]
    public class DisableStepperAxisUtility : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal DisableStepperAxisUtility(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisableStepperAxisUtility"/> class.
        /// </summary>
        public DisableStepperAxisUtility() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "DisableStepperAxisUtility" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the attribute is removed.
                return typeof(DisableStepperAxisUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity MachineObject
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
          // The only parameter is "machineObject"; which motors are affected is decided outside
          // this class.
          get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
