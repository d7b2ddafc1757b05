using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to move stepping axis to relative position.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveStepperRelative")]
    public class MoveStepperRelative : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal MoveStepperRelative(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveStepperRelative"/> class.
        /// </summary>
        public MoveStepperRelative() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns the attribute name "MoveStepperRelative".
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Attributes are re-read by reflection on each access; [0] throws if the attribute
                // is absent.
                return typeof(MoveStepperRelative).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // Target is the stepper axis reference, stored under the key "Target".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Position
        /// </summary>
        public ParameterAccessor<double> Position
        {
          // Position is a relative offset, per the class summary, not an absolute coordinate.
          get { return new ParameterAccessor<double>(this, "Position"); }
        }

        /// <summary>
        /// Gets the Code Activity Velocity
        /// </summary>
        public ParameterAccessor<double> Velocity
        {
          // Velocity and Acceleration are raw doubles passed through without validation.
          get { return new ParameterAccessor<double>(this, "Velocity"); }
        }

        /// <summary>
        /// Gets the Code Activity Acceleration
        /// </summary>
        public ParameterAccessor<double> Acceleration
        {
          get { return new ParameterAccessor<double>(this, "Acceleration"); }
        }

        /// <summary>
        /// Gets the Code Activity WaitForTerm
        /// </summary>
        public ParameterAccessor<bool> WaitForTerm
        {
          // WaitForTerm is a bool flag stored under the key "WaitForTerm".
          get { return new ParameterAccessor<bool>(this, "WaitForTerm"); }
        }
    }
}
