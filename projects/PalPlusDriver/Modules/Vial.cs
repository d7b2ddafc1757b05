/*
 * Turns the keyed values of a DynamicModule registered as VialDescription into typed, read-only
 * properties, and implements IVolatileVial. Every getter hands a key equal to its own property
 * name to the inherited TryGetValue and returns the value it finds, or null if the lookup fails.
 * Its entries are the same as LiquidContainer's, plus two nullable bool flags,
 * AllowNeedleTransport and DisposeInWasteContainer. The class declares no fields of its own.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, typeName: "VialDescription")]
    public class Vial : DynamicModule, IVolatileVial
    {    
        /// <summary>
        /// The internal constructor stops code in other assemblies from creating a Vial directly.
        /// </summary>
        internal Vial () { }

        public static string TypeName
        {
            // Duplicates the attribute's typeName literal, so a change to one without the other
            // makes the two names disagree.
            get { return "VialDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // GetCustomAttributes with inherit false sees only the attributes on Vial. The [0]
            // index assumes the one above is present and throws IndexOutOfRangeException if it is
            // not.
            get { return typeof (Vial).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #region Property

	    public Quantity Height
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("Height", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// int? keeps a stored 0 distinct from a missing MaxIndex entry, which returns null.
	    /// </summary>
	    public int? MaxIndex
	    {
	        get
	        {
                int value;
                if (TryGetValue("MaxIndex", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// Each Quantity getter returns null on a failed lookup, so callers need a null check
	    /// before use.
	    /// </summary>
	    public Quantity Volume
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("Volume", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public Quantity MaxNdlPenetrDepth
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("MaxNdlPenetrDepth", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public Quantity DefNdlPenetrDepth
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("DefNdlPenetrDepth", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public Quantity PenetrationSpeed
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("PenetrationSpeed", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public Quantity DepenetrationSpeed
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("DepenetrationSpeed", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public Quantity ZTolerance
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("ZTolerance", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public Quantity Diameter
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("Diameter", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// Returns the IModuleReference stored under VialType, or null when no entry is found.
	    /// </summary>
	    public IModuleReference VialType
	    {
	        get
	        {
                IModuleReference value;
                if (TryGetValue("VialType", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// bool? gives three results: the stored true or false, or null when the
	    /// AllowNeedleTransport key is missing. Treating null as false would hide a missing entry.
	    /// </summary>
	    public bool? AllowNeedleTransport
	    {
	        get
	        {
                bool value;
                if (TryGetValue("AllowNeedleTransport", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    public bool? DisposeInWasteContainer
	    {
	        get
	        {
                bool value;
                if (TryGetValue("DisposeInWasteContainer", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// Read from its own key, separate from Volume; nothing here relates the two values.
	    /// </summary>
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
