/*
 * Declares the activity registered as "CheckTeachPosition", with a MachineObjectReference Target,
 * an Int32 TeachPosition and two Boolean flags, OpenCoverPlate and RetractNeedleGuide, each read
 * through a ParameterAccessor keyed by its name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "CheckTeachPosition")]
    public class CheckTeachPosition : ActivityData
    {
        internal CheckTeachPosition(ActivityData dataObject)
            : base(dataObject)
        {}

        public CheckTeachPosition()
        {}

        public static string TypeName
        {
            get
            {
                // Returns the Name of the ModelObject attribute, here "CheckTeachPosition", so the
                // model name is written only once, in the attribute.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The as cast cannot give null here, because the type filter returns only
                // ModelObjectAttribute instances. The [0] index still throws if the attribute is
                // gone.
                return typeof(CheckTeachPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Every read builds a new accessor over this object. The key "Target" is a separate string
        /// from the property name.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<Int32> TeachPosition
        {
            get
            {
                return new ParameterAccessor<Int32>(this, "TeachPosition");
            }
        }

        public ParameterAccessor<Boolean> OpenCoverPlate
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "OpenCoverPlate");
            }
        }

        public ParameterAccessor<Boolean> RetractNeedleGuide
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "RetractNeedleGuide");
            }
        }
    }
}
