/*
 * Declares the activity registered as "HomeXAxis", with a Double HomePosition and a Boolean
 * IdxToEdgeTolerance exposed through ParameterAccessor properties.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "HomeXAxis")]
    public class HomeXAxis : ActivityData
    {
        /// <summary>
        /// Wraps an existing ActivityData through the base constructor; only code in this assembly
        /// can call it.
        /// </summary>
        internal HomeXAxis(ActivityData dataObject)
            : base(dataObject)
        {}

        public HomeXAxis()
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
                // Reflects over this class only (inherit false) on each read, and the [0] index
                // throws if the attribute is removed.
                return typeof(HomeXAxis).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<Double> HomePosition
        {
            get
            {
                return new ParameterAccessor<Double>(this, "HomePosition");
            }
        }

        public ParameterAccessor<Boolean> IdxToEdgeTolerance
        {
            get
            {
                return new ParameterAccessor<Boolean>(this, "IdxToEdgeTolerance");
            }
        }
    }
}
