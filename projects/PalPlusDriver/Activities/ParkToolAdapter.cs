/*
 * Registers the ParkToolAdapter activity with no parameters of its own. The class only forwards
 * its three constructors to Activity and exposes the type name that matches its attribute.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "ParkToolAdapter")]
    public class ParkToolAdapter : Activity
    {
        /// <summary>
        /// Binds the activity to a direct execution session. The internal overload wraps existing
        /// ActivityData, and the parameterless one uses the base default.
        /// </summary>
        public ParkToolAdapter(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal ParkToolAdapter(ActivityData dataObject) : base(dataObject)
        {
        }

        public ParkToolAdapter() : base()
        {
            
        }

        // Type name.
        public static string TypeName { get { return "ParkToolAdapter"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(ParkToolAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }
	}
}
