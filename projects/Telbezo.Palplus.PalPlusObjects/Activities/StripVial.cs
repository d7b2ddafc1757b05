/*
 * Declares the activity registered as "StripVial", with two Double parameters, Distance and
 * ZRetract, each read through a ParameterAccessor bound to this instance by name.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "StripVial")]
    public class StripVial : ActivityData
    {
        /// <summary>
        /// An internal constructor that passes an existing ActivityData to the base constructor.
        /// </summary>
        internal StripVial(ActivityData dataObject)
            : base(dataObject)
        {}

        public StripVial()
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
                // Reflection runs on each read; inherited attributes are ignored, and [0] throws
                // if the attribute is absent.
                return typeof(StripVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Double> Distance
        {
            get
            {
                return new ParameterAccessor<Double>(this, "Distance");
            }
        }

        public ParameterAccessor<Double> ZRetract
        {
            get
            {
                return new ParameterAccessor<Double>(this, "ZRetract");
            }
        }
    }
}
