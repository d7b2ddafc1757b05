/*
 * Gives a DynamicModule registered as WellDescription one typed, read-only property,
 * ActualLiquidVolume. It is read through the inherited TryGetValue and is null when that lookup
 * fails. Unlike the vial classes, Well implements no extra interface.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, typeName: "WellDescription")]
    public class Well : DynamicModule
    {    
        internal Well () { }

        public static string TypeName
        {
            get { return "WellDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Index 0 relies on the attribute declared on Well, since inherit false skips
            // base-class attributes; without that attribute the access throws.
            get { return typeof (Well).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #region Property

	    public Quantity ActualLiquidVolume
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("ActualLiquidVolume", out value))
                {
                    return value;
                }
                return null;
	        }
	    }
        #endregion
    }
}
