using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity PrimeLcTool
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PrimeLcTool")]
    public class PrimeLcTool : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal PrimeLcTool(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimeLcTool"/> class.
        /// </summary>
        public PrimeLcTool() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // The registered name comes from the attribute, so it must stay unique among
              // activities.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] assumes exactly one ModelObject attribute is present.
                return typeof(PrimeLcTool).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity MachineObject
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
          // Uses the lower-case key "machineObject", shared with the other utility activities.
          get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        /// <summary>
        /// Gets the Code Activity RobotArm
        /// </summary>
        public ParameterAccessor<MachineObjectReference> RobotArm
        {
          // The key "robotArm" is also lower-camel-case and must match the stored parameter name.
          get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }

        /// <summary>
        /// Gets the Code Activity FillingStrokes
        /// </summary>
        public ParameterAccessor<int> FillingStrokes
        {
          // FillingStrokes is an int; this class checks neither negative values nor zero.
          get { return new ParameterAccessor<int>(this, "FillingStrokes"); }
        }

        /// <summary>
        /// Gets the Code Activity WashSource
        /// </summary>
        public ParameterAccessor<int> WashSource
        {
          // WashSource is an int index with no range check here.
          get { return new ParameterAccessor<int>(this, "WashSource"); }
        }
    }
}
