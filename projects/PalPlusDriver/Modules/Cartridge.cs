/*
 * Gives read-only typed access to a cartridge module's stored settings: dimensions, needle
 * penetration limits and speeds, an index bound and a reference under CartridgeType. Each getter
 * asks the inherited TryGetValue for one named key and turns a failed lookup into null, so every
 * property may be null and callers check before use. The key strings must match the names the
 * values are stored under exactly as spelled, abbreviations such as MaxNdlPenetrDepth included.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The string passed here is the same literal TypeName returns; edit both together or the two
    /// disagree.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "CartridgeDescription")]
    public class Cartridge : DynamicModule, ICartridge
    {
        internal Cartridge() : base() { }
  
        #region ICartridge Members
        public static string TypeName { get { return "CartridgeDescription"; } }
        /// <summary>
        /// Looks up the DriverModelObject attribute on this exact class (inherit false) by
        /// reflection on every call; the [0] index needs the attribute to stay on the class, or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(Cartridge).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }



        /// <summary>
        /// Quantity getters return null directly, so Quantity is a reference type here; null means
        /// TryGetValue found no Quantity under the key, not a zero height.
        /// </summary>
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
        /// Boxed into int? so that a missing key gives null, not 0, while a stored 0 still comes
        /// back as 0.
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

        public Quantity NeedleLength
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("NeedleLength", out value))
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
        /// The maximum and default penetration depths are read from separate keys and are not
        /// compared here, so either can be null or set on its own.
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
        /// Returns only the IModuleReference stored under CartridgeType, or null; this getter does
        /// not load the referenced module.
        /// </summary>
        public IModuleReference CartridgeType
        {
            get
            {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("CartridgeType", out value))
                {
                    return value;
                }
                return null;
            }
        }
        #endregion

  
    }
}
