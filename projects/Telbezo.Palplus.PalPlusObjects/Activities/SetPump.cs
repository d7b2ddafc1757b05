using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity SetPump
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetPump")]
    public class SetPump : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal SetPump(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetPump"/> class.
        /// </summary>
        public SetPump() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "SetPump" from the attribute.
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
                return typeof(SetPump).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // The pump device reference is stored under "Target".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity PumpIndex
        /// </summary>
        public ParameterAccessor<int> PumpIndex
        {
          // PumpIndex selects a pump as an int and is not bounds-checked here.
          get { return new ParameterAccessor<int>(this, "PumpIndex"); }
        }

        /// <summary>
        /// Gets the Code Activity FlowRate
        /// </summary>
        public ParameterAccessor<double> FlowRate
        {
          // FlowRate and FlowFactor are separate doubles; no relation between them is enforced
          // here.
          get { return new ParameterAccessor<double>(this, "FlowRate"); }
        }

        /// <summary>
        /// Gets the Code Activity FlowFactor
        /// </summary>
        public ParameterAccessor<double> FlowFactor
        {
          get { return new ParameterAccessor<double>(this, "FlowFactor"); }
        }

        /// <summary>
        /// Gets the Code Activity State
        /// </summary>
        public ParameterAccessor<bool> State
        {
          // State is a bool, so only two states can be expressed.
          get { return new ParameterAccessor<bool>(this, "State"); }
        }
    }
}
