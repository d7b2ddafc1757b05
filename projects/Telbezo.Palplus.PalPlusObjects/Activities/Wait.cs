/*
 * Declares the activity registered as "Wait", with one Double parameter, Time, read through a
 * ParameterAccessor.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "Wait")]
    public class Wait : ActivityData
    {
        internal Wait(ActivityData dataObject)
            : base(dataObject)
        {}

        public Wait()
        {}

        public static string TypeName
        {
            get
            {
                // Returns "Wait", the name set in the ModelObject attribute.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection is repeated on each read, and [0] throws if the attribute is removed.
                return typeof(Wait).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Double> Time
        {
            get
            {
                // Every read creates a new accessor bound to this instance under the key "Time".
                return new ParameterAccessor<Double>(this, "Time");
            }
        }
    }
}
