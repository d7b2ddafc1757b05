/*
 * Declares the "GripperReset" activity with no parameters of its own; its members are the base
 * constructors, a TypeName string kept equal to the attribute's name, and a Metadata lookup.
 */
#region Namespaces
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.Integration.Driver.Entities;
#endregion

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GripperReset")]
    public class GripperReset : Activity
    {

#region Construction

        public GripperReset(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        /// <summary>
        /// Because this constructor is internal, it is hidden from ordinary outside callers, which
        /// build the activity through the other two constructors.
        /// </summary>
        internal GripperReset(ActivityData dataObject) : base(dataObject) { }

        public GripperReset() : base() { }
#endregion

        public static string TypeName
        {
            get { return "GripperReset"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof (GripperReset).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
    }
}
