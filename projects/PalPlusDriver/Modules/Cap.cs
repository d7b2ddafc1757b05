/*
 * Gives a DynamicModule registered under the type name CapDescription one typed, read-only
 * accessor. CapProperties is read through the inherited TryGetValue and comes back as null when
 * that lookup fails.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, typeName: "CapDescription")]
    public class Cap : DynamicModule
    {    
        internal Cap () { }

        public static string TypeName
        {
            get { return "CapDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // GetCustomAttributes with inherit false sees only the attribute declared on Cap.
            // Indexing [0] depends on that attribute staying in place; without it the access
            // throws.
            get { return typeof (Cap).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #region Property

	    public IModuleReference CapProperties
	    {
	        get
	        {
                IModuleReference value;
                if (TryGetValue("CapProperties", out value))
                {
                    return value;
                }
                return null;
	        }
	    }
        #endregion
    }
}
