using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity SetAttachmentState
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetAttachmentState")]
    public class SetAttachmentState : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal SetAttachmentState(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetAttachmentState"/> class.
        /// </summary>
        public SetAttachmentState() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "SetAttachmentState" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the attribute is missing; reflection runs on each access.
                return typeof(SetAttachmentState).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // Unlike SetToolState, the reference here is keyed "Target".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity State
        /// </summary>
        public ParameterAccessor<bool> State
        {
          // State is a bool flag.
          get { return new ParameterAccessor<bool>(this, "State"); }
        }

        /// <summary>
        /// Gets the Code Activity Mode
        /// </summary>
        public ParameterAccessor<int> Mode
        {
          // Mode is an int; the accepted values are not checked here.
          get { return new ParameterAccessor<int>(this, "Mode"); }
        }

        /// <summary>
        /// Gets the Code Activity Offset
        /// </summary>
        public ParameterAccessor<Vector> Offset
        {
          // Offset is a Vector from Base.Mathematics, stored as a single parameter.
          get { return new ParameterAccessor<Vector>(this, "Offset"); }
        }
    }
}
