/*
 * Describes a tip type as a rack item through read-only, typed views over keys stored in the
 * DynamicModule base. The getters cover volume limits, the forces used when picking, dropping,
 * stripping and detecting, heights in the rack and on the tool, a Z tolerance and a blow-out rate.
 * Two getters return references to the rack and tool the tip needs. Every getter calls TryGetValue
 * for one key and returns null when the key is absent. No getter derives a value or checks one
 * against another.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    /// <summary>
    /// Registers the type as a Module under the description name that TypeName also returns. Keep
    /// both strings identical.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "TipTypeDescription")]
    public class TipType : DynamicModule, IRackItemType, IModule, IModuleReference, ICapability
    {
        /// <summary>
        /// The constructor is internal, so tip types are only created inside this assembly.
        /// </summary>
        internal TipType()
        {
        }

        public static string TypeName =>
            "TipTypeDescription";

        /// <summary>
        /// Fetches the class attribute by reflection on each call. It throws if no attribute is
        /// present at index [0].
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            (typeof(TipType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

        /// <summary>
        /// Null signals a missing key rather than false. The same holds for
        /// DisposeInWasteContainer.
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
        /// VolumeMin and VolumeMax are read independently, and nothing here checks that the minimum
        /// does not exceed the maximum.
        /// </summary>
        public Quantity VolumeMin
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("VolumeMin", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity VolumeMax
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("VolumeMax", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null when the key is absent, which lets callers apply their own default instead
        /// of assuming false.
        /// </summary>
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
        /// Each force getter returns its stored Quantity or null. The four forces are separate keys
        /// with no fallback from one to another.
        /// </summary>
        public Quantity ForceWhenPicking
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ForceWhenPicking", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity ForceWhenDropping
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ForceWhenDropping", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity ForceWhenStripping
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ForceWhenStripping", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity ForceWhenDetecting
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ForceWhenDetecting", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Height, HeightInRack and HeightOnTool are three distinct stored keys. None of them is
        /// computed from the others.
        /// </summary>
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

        public Quantity HeightInRack
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("HeightInRack", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity HeightOnTool
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("HeightOnTool", out quantity))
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
        /// The stored key begins with a lower-case p, unlike the property name. Renaming the
        /// property leaves the lookup unchanged, but editing the string changes which key is read.
        /// </summary>
        public Quantity PLldBlowOutRate
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("pLldBlowOutRate", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the stored module reference for the rack, or null when no rack requirement is
        /// recorded.
        /// </summary>
        public IModuleReference RequiredRack
        {
            get
            {
                IModuleReference reference;
                if (base.TryGetValue<IModuleReference>("RequiredRack", out reference))
                {
                    return reference;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the stored module reference for the tool, or null when none is recorded.
        /// </summary>
        public IModuleReference RequiredTool
        {
            get
            {
                IModuleReference reference;
                if (base.TryGetValue<IModuleReference>("RequiredTool", out reference))
                {
                    return reference;
                }
                return null;
            }
        }
    }
}
