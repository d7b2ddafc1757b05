/*
 * Declares the activity registered as "MovePlunger", with Double Movement and Speed and a Boolean
 * IsRelativeMovement, all reached through ParameterAccessor objects bound to this instance.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MovePlunger")]
    public class MovePlunger : ActivityData
    {
        /// <summary>
        /// This constructor is internal and hands an existing ActivityData to the base constructor.
        /// </summary>
        internal MovePlunger(ActivityData dataObject)
            : base(dataObject)
        {}

        public MovePlunger()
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
                // Looks up the attribute by reflection on each call. Attributes on base classes
                // are ignored, and [0] throws when the attribute is absent.
                return typeof(MovePlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Double> Movement
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Movement");
            }
        }

        public ParameterAccessor<Double> Speed
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Speed");
            }
        }

        /// <summary>
        /// The key "IsRelativeMovement" is the same string that MoveNeedleGuide uses, but each
        /// class binds it to its own instance.
        /// </summary>
        public ParameterAccessor<Boolean> IsRelativeMovement
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "IsRelativeMovement");
            }
        }
    }
}
