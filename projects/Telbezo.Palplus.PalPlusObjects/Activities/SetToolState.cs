using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to change state of quick connect.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetToolState")]
    public class SetToolState : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal SetToolState(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetToolState"/> class.
        /// </summary>
        public SetToolState() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "SetToolState" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on each call; [0] assumes the attribute is present.
                return typeof(SetToolState).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Attachable
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Attachable
        {
          // The key is "Attachable", not "Target" as in most other activities.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Attachable"); }
        }

        /// <summary>
        /// Gets the Code Activity AttachmentState
        /// </summary>
        public ParameterAccessor<bool> AttachmentState
        {
          // AttachmentState is a bool holding the quick-connect state named in the summary.
          get { return new ParameterAccessor<bool>(this, "AttachmentState"); }
        }
    }
}
