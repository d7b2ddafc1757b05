using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to reset counter for valve drive.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetValveDriveCounterUtility")]
    public class ResetValveDriveCounterUtility : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal ResetValveDriveCounterUtility(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetValveDriveCounterUtility"/> class.
        /// </summary>
        public ResetValveDriveCounterUtility() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "ResetValveDriveCounterUtility" from the attribute.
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
                return typeof(ResetValveDriveCounterUtility).GetCustomAttributes(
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
