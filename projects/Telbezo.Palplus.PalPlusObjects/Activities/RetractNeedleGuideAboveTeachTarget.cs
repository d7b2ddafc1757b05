/*
 * Declares the activity registered as "RetractNeedleGuideAboveTeachTarget", with a
 * MachineObjectReference Target and a Double Distance, each read through a ParameterAccessor keyed
 * by its name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "RetractNeedleGuideAboveTeachTarget")]
    public class RetractNeedleGuideAboveTeachTarget : ActivityData
    {
        /// <summary>
        /// Code in this assembly can wrap an existing ActivityData with this class; the object is
        /// passed to the base constructor.
        /// </summary>
        internal RetractNeedleGuideAboveTeachTarget(ActivityData dataObject)
            : base(dataObject)
        {}

        public RetractNeedleGuideAboveTeachTarget()
        {}

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Runs reflection on each read. With inherit false, only this class's own
                // attribute is found, and [0] throws if it is absent.
                return typeof(RetractNeedleGuideAboveTeachTarget).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>
        /// Every read creates a new accessor bound to this instance under the key "Distance".
        /// </summary>
        public ParameterAccessor<Double> Distance
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Distance");
            }
        }
    }
}
