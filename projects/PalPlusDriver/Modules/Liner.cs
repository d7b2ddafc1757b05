/*
 * Gives typed, read-only access to a liner module's stored settings. It reads largely the same
 * keys Cartridge reads, but has no NeedleLength getter and holds a LinerType reference in place of
 * CartridgeType. Each getter asks the inherited TryGetValue for one named key and returns the
 * value, or null when the lookup fails, so callers must handle null for every property. The class
 * is tagged with DriverModelObject, whose string TypeName repeats.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute string and TypeName are separate literals; changing one means changing the
    /// other.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "LinerDescription")]
    public class Liner : DynamicModule, ILiner
    {
        internal Liner() : base() { }
  
        #region ILiner Members
        public static string TypeName { get { return "LinerDescription"; } }
        /// <summary>
        /// Reflection reads the attribute on each call, without inheritance; if the attribute were
        /// removed, the [0] index would throw IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(Liner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }



        public Quantity Height
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("Height", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// int? rather than int: a missing MaxIndex gives null, while a stored 0 gives 0.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int value;
                if (TryGetValue<int>("MaxIndex", out value))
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
                if (TryGetValue<Quantity>("Diameter", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public Quantity MaxUpperAdditionalHeight
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("MaxUpperAdditionalHeight", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public Quantity Volume
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("Volume", out value))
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
                if (TryGetValue<Quantity>("ZTolerance", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The maximum and default penetration depths come from separate keys and are not compared
        /// here, so either can be null on its own.
        /// </summary>
        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value))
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
                if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Speeds are returned as the stored Quantity objects; no unit conversion is done in this
        /// getter.
        /// </summary>
        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("PenetrationSpeed", out value))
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
                if (TryGetValue<Quantity>("DepenetrationSpeed", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the IModuleReference stored under LinerType, not a LinerType instance; the
        /// result is null when no reference is stored under the key.
        /// </summary>
        public IModuleReference LinerType
        {
            get
            {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("LinerType", out value))
                {
                    return value;
                }
                return null;
            }
        }
        #endregion

    }
}
