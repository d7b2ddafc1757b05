using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Actiity for manually mounting the tool on the bracket
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MountManuallyTool")]
    public class MountManuallyTool : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal MountManuallyTool(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MountManuallyTool"/> class.
        /// </summary>
        public MountManuallyTool() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "MountManuallyTool" from the attribute.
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
                return typeof(MountManuallyTool).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity MachineObject
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
          // Lower-case key "machineObject".
          get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
