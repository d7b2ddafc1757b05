/*
 * Declares a parameterless activity type that adds no properties to Activity, only the
 * registration attribute, the three constructors and its type name.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "ResetLiquidClass")]
    public class ResetLiquidClass : Activity
    {
        public ResetLiquidClass(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal, so wrapping existing ActivityData is limited to this assembly; the public
        /// constructors take a session or nothing.
        /// </summary>
        internal ResetLiquidClass(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ResetLiquidClass()
        {
        }

        public static string TypeName
        {
            get
            {
                return "ResetLiquidClass";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so index 0 is the attribute declared on this class.
                return typeof(ResetLiquidClass).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
    }
}
