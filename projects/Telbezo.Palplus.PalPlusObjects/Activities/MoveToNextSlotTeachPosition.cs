using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Moves a Spe Station or a Gst Speciality Station to the uppermost teach point of the next slot (decreasing index). Does nothing if the station has only one teach point.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveToNextSlotTeachPosition")]
    public class MoveToNextSlotTeachPosition : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal MoveToNextSlotTeachPosition(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveToNextSlotTeachPosition"/> class.
        /// </summary>
        public MoveToNextSlotTeachPosition() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "MoveToNextSlotTeachPosition" from the attribute.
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
                return typeof(MoveToNextSlotTeachPosition).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Source
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Source
        {
          // Source and Target are separate references. The summary's single-teach-point no-op is
          // not enforced in this class.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // The key is "Target", capitalised.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }
}
