/*
 * Declares the activity registered as "MoveNeedleGuide", whose Double Movement, Double
 * AccelerationFactor and Boolean IsRelativeMovement are each read through a ParameterAccessor
 * keyed by name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveNeedleGuide")]
    public class MoveNeedleGuide : ActivityData
    {
        /// <summary>
        /// Lets code in this assembly build the class from an existing ActivityData, which is
        /// passed to the base constructor.
        /// </summary>
        internal MoveNeedleGuide(ActivityData dataObject)
            : base(dataObject)
        {}

        /// <summary>
        /// Relies on ActivityData having an accessible parameterless constructor, which this
        /// constructor calls implicitly.
        /// </summary>
        public MoveNeedleGuide()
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
                // Reflection runs again on every read, and [0] throws if the attribute is taken
                // off the class.
                return typeof(MoveNeedleGuide).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Double> Movement
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Movement");
            }
        }

        public ParameterAccessor<Double> AccelerationFactor
        {
            get
            {
                return new ParameterAccessor<Double>(this, "AccelerationFactor");
            }
        }

        public ParameterAccessor<Boolean> IsRelativeMovement
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "IsRelativeMovement");
            }
        }
    }
}
