/*
 * Presents a DynamicModule registered under the InjectorDescription type name as a set of typed,
 * read-only properties. Each getter passes its own name as the key to the inherited TryGetValue
 * and returns the stored value, or null if the lookup fails, so callers treat null as "not set".
 * No state is kept in this class, and none of the getters writes anything.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute(DriverModelObjectType.Module, typeName: "InjectorDescription")]
    public class Injector : DynamicModule, ITeachTarget, IInjector, IMoveTarget, IConditioningStation, IMinPenetrationDepthTarget
    {    
        /// <summary>
        /// The internal constructor keeps code outside this assembly from creating instances with
        /// new.
        /// </summary>
        internal Injector () { }

        public static string TypeName
        {
            // Returns the same literal as the typeName in the class attribute, so the two must be
            // changed together or they disagree.
            get { return "InjectorDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // GetCustomAttributes with inherit false returns only attributes declared on this
            // class, so element 0 is the one above. Without it, the index throws
            // IndexOutOfRangeException.
            get { return typeof (Injector).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #region Property

	    public string Type
	    {
	        get
	        {
                string value;
                if (TryGetValue("Type", out value))
                {
                    return value;
                }
                return null;
	        }
	    }

	    /// <summary>
	    /// The nullable int lets a missing MaxIndex entry read as null, while a stored 0 still
	    /// reads as 0.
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
	    /// A failed lookup returns null here, so Quantity must be a reference type and callers must
	    /// null-check each result before using it.
	    /// </summary>
	    public Quantity MinNdlPenetrDepth
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("MinNdlPenetrDepth", out value))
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

	    public Quantity PositionTolerance
	    {
	        get
	        {
                Quantity value;
                if (TryGetValue("PositionTolerance", out value))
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
        #endregion
    }
}
