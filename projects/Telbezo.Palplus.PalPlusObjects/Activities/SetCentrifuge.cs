using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity SetCentrifuge
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetCentrifuge")]
    public class SetCentrifuge : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal SetCentrifuge(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCentrifuge"/> class.
        /// </summary>
        public SetCentrifuge() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "SetCentrifuge" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on each call; [0] assumes the attribute exists.
                return typeof(SetCentrifuge).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Speed
        /// </summary>
        public ParameterAccessor<double> Speed
        {
          // Speed is a double while gForce is an int; this class enforces no relation between
          // them.
          get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        /// <summary>
        /// Gets the Code Activity gForce
        /// </summary>
        public ParameterAccessor<int> GForce
        {
          // The key is "gForce" with a lower-case g, unlike the property name GForce. Renaming the
          // property must not change this string.
          get { return new ParameterAccessor<int>(this, "gForce"); }
        }

        /// <summary>
        /// Gets the Code Activity State
        /// </summary>
        public ParameterAccessor<bool> State
        {
          // State is a bool, so only two states can be expressed.
          get { return new ParameterAccessor<bool>(this, "State"); }
        }

        /// <summary>
        /// Gets the Code Activity WaitForConstSpeed
        /// </summary>
        public ParameterAccessor<bool> WaitForConstSpeed
        {
          // WaitForConstSpeed is a separate flag; it is not tied to State in this class.
          get { return new ParameterAccessor<bool>(this, "WaitForConstSpeed"); }
        }
    }
}
