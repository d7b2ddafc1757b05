using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to fill and purge active syringe. The duration of moving syringe motor up and down and the number of strokes depend on Parameter Duration. This procedure always ends in upper end position of syringe.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PurgeSyringeUtility")]
    public class PurgeSyringeUtility : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal PurgeSyringeUtility(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeSyringeUtility"/> class.
        /// </summary>
        public PurgeSyringeUtility() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "PurgeSyringeUtility" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the attribute is removed.
                return typeof(PurgeSyringeUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Duration
        /// </summary>
        public ParameterAccessor<double> Duration
        {
          // Duration drives both the stroke timing and the stroke count, per the summary; it is
          // not validated here.
          get { return new ParameterAccessor<double>(this, "Duration"); }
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
