/*
 * Exposes the keyed values of a DynamicModule registered as TipDescription as typed, read-only
 * properties, and implements IVolatileObject. Each getter calls the inherited TryGetValue with its
 * own name as the key and returns null when the lookup fails. This includes the int and bool
 * entries, which are widened to nullable types so that they can carry null.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, typeName: "TipDescription")]
    public class Tip : DynamicModule, IVolatileObject
    {    
        /// <summary>
        /// Internal, so instances come only from within this assembly.
        /// </summary>
        internal Tip () { }

        public static string TypeName
        {
            // Must match the typeName given in the attribute on this class.
            get { return "TipDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Returns the attribute declared on Tip itself; element 0 throws if that attribute is
            // removed.
            get { return typeof (Tip).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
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

	    public IModuleReference TipType
	    {
	        get
	        {
                IModuleReference value;
                if (TryGetValue("TipType", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// There are three outcomes: true, false, or null when the DisposeInWasteContainer entry is
	    /// absent. A null must not be read as false.
	    /// </summary>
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
        #endregion
    }
}
