using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity MoveStepperVelocity
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveStepperVelocity")]
    public class MoveStepperVelocity : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal MoveStepperVelocity(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveStepperVelocity"/> class.
        /// </summary>
        public MoveStepperVelocity() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns the attribute name "MoveStepperVelocity"; workflows look the activity up
              // by this string.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on each call, and [0] throws when the attribute is missing.
                // Cache the value if this is read in a tight loop.
                return typeof(MoveStepperVelocity).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // The key "Target" is capitalised; renaming the property does not change the stored
          // parameter name.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Direction
        /// </summary>
        public ParameterAccessor<int> Direction
        {
          // Direction is stored as an int. No range is checked here, so the accepted values depend
          // on whatever consumes the activity.
          get { return new ParameterAccessor<int>(this, "Direction"); }
        }

        /// <summary>
        /// Gets the Code Activity Velocity
        /// </summary>
        public ParameterAccessor<double> Velocity
        {
          // Velocity and Acceleration are separate doubles, and neither is validated in this
          // class.
          get { return new ParameterAccessor<double>(this, "Velocity"); }
        }

        /// <summary>
        /// Gets the Code Activity Acceleration
        /// </summary>
        public ParameterAccessor<double> Acceleration
        {
          get { return new ParameterAccessor<double>(this, "Acceleration"); }
        }
    }
}
