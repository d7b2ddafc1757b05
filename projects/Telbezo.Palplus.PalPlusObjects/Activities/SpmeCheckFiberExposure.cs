using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity SpmeCheckFiberExposure
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SpmeCheckFiberExposure")]
    public class SpmeCheckFiberExposure : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal SpmeCheckFiberExposure(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpmeCheckFiberExposure"/> class.
        /// </summary>
        public SpmeCheckFiberExposure() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "SpmeCheckFiberExposure" from the attribute.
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
                return typeof(SpmeCheckFiberExposure).GetCustomAttributes(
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
        /// Gets the Code Activity Index
        /// </summary>
        public ParameterAccessor<int> Index
        {
          // Index is an int and is not range-checked here.
          get { return new ParameterAccessor<int>(this, "Index"); }
        }

        /// <summary>
        /// Gets the Code Activity FiberPenetrationDepth
        /// </summary>
        public ParameterAccessor<double> FiberPenetrationDepth
        {
          // FiberPenetrationDepth is a double with no bounds enforced in this class.
          get { return new ParameterAccessor<double>(this, "FiberPenetrationDepth"); }
        }
    }
}
