using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to Home Centrifuge
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "HomeCentrifugeUtility")]
    public class HomeCentrifugeUtility : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal HomeCentrifugeUtility(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="HomeCentrifugeUtility"/> class.
        /// </summary>
        public HomeCentrifugeUtility() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "HomeCentrifugeUtility" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the attribute is removed.
                return typeof(HomeCentrifugeUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity MachineObject
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
          // Lower-case key "machineObject"; this is the only parameter.
          get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
