/*
 * Presents a wash vial's stored settings as typed, read-only properties. The values include needle
 * penetration depths and speeds, dimensions, volume, Z tolerance, bottom-sense and detectability
 * flags, and a reference to an interior geometry module. Each getter reads one key from the
 * DynamicModule base through TryGetValue and yields null when the key is missing. The class
 * derives no value, and it implements none of the capability or rack item interfaces, only the
 * base class.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    /// <summary>
    /// Registers the class as a Module under the same description name that TypeName returns. Keep
    /// the two in step.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "WashVialTypeDescription")]
    public class WashVialType : DynamicModule
    {
        /// <summary>
        /// The constructor is internal, so creation is limited to this assembly.
        /// </summary>
        internal WashVialType()
        {
        }

        public static string TypeName =>
            "WashVialTypeDescription";

        /// <summary>
        /// Retrieves the class attribute by reflection on every call. It throws at index [0] if the
        /// attribute is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            (typeof(WashVialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

        /// <summary>
        /// Null means the key is absent, not false.
        /// </summary>
        public bool? IsImmutable
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("IsImmutable", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        public bool? IsEmbeddedResource
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("IsEmbeddedResource", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        /// <summary>
        /// The default and maximum depths are separate keys, and no ordering between them is
        /// enforced here.
        /// </summary>
        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("DefNdlPenetrDepth", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("MaxNdlPenetrDepth", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Each Quantity getter returns the stored object unchanged, or null when its key is
        /// missing.
        /// </summary>
        public Quantity Diameter
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("Diameter", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity Height
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("Height", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity Volume
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("Volume", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("PenetrationSpeed", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity DepenetrationSpeed
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("DepenetrationSpeed", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity ZTolerance
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ZTolerance", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// A null result means the capability was never recorded, which differs from an explicit
        /// false.
        /// </summary>
        public bool? SupportsBottomSense
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("SupportsBottomSense", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        /// <summary>
        /// Null when unset. A caller must choose its own default.
        /// </summary>
        public bool? IsDetectable
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("IsDetectable", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the stored reference to the interior geometry module, or null when none is
        /// recorded.
        /// </summary>
        public IModuleReference InteriorGeometry
        {
            get
            {
                IModuleReference reference;
                if (base.TryGetValue<IModuleReference>("InteriorGeometry", out reference))
                {
                    return reference;
                }
                return null;
            }
        }
    }
}
