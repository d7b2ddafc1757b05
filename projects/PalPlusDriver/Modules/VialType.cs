/*
 * Describes a vial type as a rack item through typed, read-only getters over keys held by the
 * DynamicModule base. The values cover needle penetration depths and speeds, outer dimensions and
 * volume, strip and search distances, and a Z tolerance. They also include the cap type, a
 * reference to a cap properties module, the interior geometry, and flags for needle transport,
 * waste disposal and cavity finding. Each getter runs TryGetValue for one key and returns null
 * when it is missing. CapType_Enum is the only derived value, and it parses the raw CapType int
 * into the nested enum.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using System;

    /// <summary>
    /// Registers the class as a Module with the description name also returned by TypeName. The two
    /// must match.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "VialTypeDescription")]
    public class VialType : DynamicModule, IRackItemType, IModule, IModuleReference, ICapability
    {
        /// <summary>
        /// The constructor is internal, so instances are created only within this assembly. All
        /// properties are read-only.
        /// </summary>
        internal VialType()
        {
        }

        public static string TypeName =>
            "VialTypeDescription";

        /// <summary>
        /// Reads the class attribute by reflection on every access. Index [0] throws if the
        /// attribute is missing.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            (typeof(VialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

        /// <summary>
        /// Null means the key is not stored. The same convention applies to every bool? below.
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
        /// The default and maximum needle depths are separate keys. This class does not check that
        /// the default stays within the maximum.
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
        /// Each Quantity getter returns the stored object or null. Values pass through without unit
        /// conversion or validation.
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

        public Quantity MaxUpperAdditionalHeight
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("MaxUpperAdditionalHeight", out quantity))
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

        public Quantity StripDistance
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("StripDistance", out quantity))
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

        public Quantity SearchDistance
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("SearchDistance", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Parses CapType's text into CapTypeOptions. For example, a stored 1 becomes "1" and then
        /// MagnetCap. Numbers outside 0 to 2 give unnamed members, and an absent CapType makes
        /// Enum.Parse throw, so check CapType.HasValue first.
        /// </summary>
        public CapTypeOptions CapType_Enum =>
            ((CapTypeOptions)Enum.Parse(typeof(CapTypeOptions), this.CapType.ToString()));

        /// <summary>
        /// The raw stored number behind CapType_Enum. It is null when the key is absent.
        /// </summary>
        public int? CapType
        {
            get
            {
                int num;
                if (base.TryGetValue<int>("CapType", out num))
                {
                    return new int?(num);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a reference to another module rather than the cap settings themselves, or null
        /// when no reference is stored.
        /// </summary>
        public IModuleReference CapProperties
        {
            get
            {
                IModuleReference reference;
                if (base.TryGetValue<IModuleReference>("CapProperties", out reference))
                {
                    return reference;
                }
                return null;
            }
        }

        public bool? AllowNeedleTransport
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("AllowNeedleTransport", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        public bool? DisposeInWasteContainer
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("DisposeInWasteContainer", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the stored reference to an interior geometry module, or null when none is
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

        /// <summary>
        /// Null means the flag is unset, which callers must treat separately from false.
        /// </summary>
        public bool? CanFindCavity
        {
            get
            {
                bool flag;
                if (base.TryGetValue<bool>("CanFindCavity", out flag))
                {
                    return new bool?(flag);
                }
                return null;
            }
        }

        /// <summary>
        /// Declaration order fixes the stored numbers: NoCap 0, MagnetCap 1, NonMagneticCap 2.
        /// </summary>
        public enum CapTypeOptions
        {
            NoCap,
            MagnetCap,
            NonMagneticCap
        }
    }
}
