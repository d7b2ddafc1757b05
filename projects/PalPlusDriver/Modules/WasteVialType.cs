/*
 * Presents a waste vial's stored settings as typed, read-only properties. The values are needle
 * penetration depths and speeds, dimensions, volume, Z tolerance, and bottom-sense and
 * detectability flags. Each getter looks up one key in the DynamicModule base through TryGetValue
 * and returns null when the key is missing. The class holds no module references and derives no
 * value.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    /// <summary>
    /// Registers the class as a Module under the description name also returned by TypeName. The
    /// strings must stay equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "WasteVialTypeDescription")]
    public class WasteVialType : DynamicModule
    {
        /// <summary>
        /// The internal constructor restricts creation to this assembly, and no property has a
        /// setter.
        /// </summary>
        internal WasteVialType()
        {
        }

        public static string TypeName =>
            "WasteVialTypeDescription";

        /// <summary>
        /// Reads the class attribute by reflection each time. It throws if index [0] is empty.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            (typeof(WasteVialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

        /// <summary>
        /// Null means not stored rather than false.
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
        /// The default and maximum depths are independent keys, and nothing here keeps the default
        /// below the maximum.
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

        /// <summary>
        /// Returns the stored Quantity or null. Nothing here converts units or checks values.
        /// </summary>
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
        /// Null when the key is absent, as distinct from an explicit false.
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
        /// Null when unset. Callers decide the default.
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
    }
}
