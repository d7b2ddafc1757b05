/*
 * Declares the "GrabObject" activity type with no typed parameters of its own: it offers the three
 * base constructors, a TypeName that repeats the attribute's name, and a private Metadata property
 * that reads that attribute back by reflection.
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
    [DriverModelObject(DriverModelObjectType.Activity, "GrabObject")]
    public class GrabObject : Activity
    {

#region Construction

        public GrabObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }

        internal GrabObject(ActivityData dataObject) : base(dataObject) { }

        public GrabObject() : base() { }
#endregion

        public static string TypeName
        {
            get { return "GrabObject"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // GetCustomAttributes with inherit false looks only at this class, where the attribute
            // is declared, so element [0] exists.
            get { return typeof (GrabObject).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
    }
}
