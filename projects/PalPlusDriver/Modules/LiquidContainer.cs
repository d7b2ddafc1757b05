/*
 * Maps the keyed values of a DynamicModule registered as LiquidContainerDescription onto typed,
 * read-only properties, and implements IVial. Every getter follows one pattern: call the inherited
 * TryGetValue with a key equal to the property name, then return the value on success and null
 * otherwise. Nothing is cached in this class, so each read goes back to the base lookup.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, typeName: "LiquidContainerDescription")]
    public class LiquidContainer : DynamicModule, IVial
    {    
        /// <summary>
        /// Construction is limited to the declaring assembly, so outside code cannot call new on
        /// this type.
        /// </summary>
        internal LiquidContainer () { }

        public static string TypeName
        {
            // Kept identical to the typeName argument of the attribute on the class.
            get { return "LiquidContainerDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Index 0 works only while the DriverModelObjectAttribute stays on this class. Inherit
            // false ignores any attribute on DynamicModule, and an empty array makes the index
            // throw.
            get { return typeof (LiquidContainer).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #region Property

	    /// <summary>
	    /// A stored 0 comes back as 0 and an absent MaxIndex entry as null; the nullable type keeps
	    /// the two apart.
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
	    /// The keys are plain string literals that match the property names, so renaming a property
	    /// leaves its lookup key unchanged.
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
	    /// Returns an IModuleReference rather than a Quantity; null means the VialType lookup
	    /// failed.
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
	    /// ActualLiquidVolume is read from its own key, apart from Volume, and neither value is
	    /// derived from the other here.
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
