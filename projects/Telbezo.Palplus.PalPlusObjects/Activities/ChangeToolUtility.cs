using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to change tool.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ChangeToolUtility")]
    public class ChangeToolUtility : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal ChangeToolUtility(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeToolUtility"/> class.
        /// </summary>
        public ChangeToolUtility() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "ChangeToolUtility" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the ModelObject attribute is missing.
                return typeof(ChangeToolUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity MachineObject
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
          // Lower-case key "machineObject", shared with the other utility activities.
          get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        /// <summary>
        /// Gets the Code Activity Tool
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Tool
        {
          // The tool to change to is a machine object reference stored under "Tool".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Tool"); }
        }
    }
}
