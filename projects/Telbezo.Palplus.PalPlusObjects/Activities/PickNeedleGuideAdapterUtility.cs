using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to pick needle guide adapter with current configured needle guide type settings (NeedleGuidePreferences[Stepper:12]).
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PickNeedleGuideAdapterUtility")]
    public class PickNeedleGuideAdapterUtility : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal PickNeedleGuideAdapterUtility(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PickNeedleGuideAdapterUtility"/> class.
        /// </summary>
        public PickNeedleGuideAdapterUtility() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // The name comes from the ModelObject attribute, not from the class name, so
              // renaming the class leaves this value unchanged.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Attributes are read by reflection on every access. Indexing [0] throws if the
                // ModelObject attribute is removed, and inherited attributes are not searched.
                return typeof(PickNeedleGuideAdapterUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity MachineObject
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
          // The key "machineObject" is lower-camel-case, unlike most keys in this catalogue. It
          // must stay exactly as written to address the stored parameter.
          get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        /// <summary>
        /// Gets the Code Activity RobotArm
        /// </summary>
        public ParameterAccessor<MachineObjectReference> RobotArm
        {
          // A new accessor is built on each get. It holds only this activity and the key, so the
          // value lives in the activity data, not in the accessor.
          get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
    }
}
