using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity UnscrewCap
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "UnscrewCap")]
    public class UnscrewCap : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal UnscrewCap(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnscrewCap"/> class.
        /// </summary>
        public UnscrewCap() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "UnscrewCap" from the attribute.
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
                return typeof(UnscrewCap).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // The capped item is stored under "Target".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Retighten
        /// </summary>
        public ParameterAccessor<bool> Retighten
        {
          // Retighten and SlipCheck are independent bool flags.
          get { return new ParameterAccessor<bool>(this, "Retighten"); }
        }

        /// <summary>
        /// Gets the Code Activity SlipCheck
        /// </summary>
        public ParameterAccessor<bool> SlipCheck
        {
          get { return new ParameterAccessor<bool>(this, "SlipCheck"); }
        }
    }
}
