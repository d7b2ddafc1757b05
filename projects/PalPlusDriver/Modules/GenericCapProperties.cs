/*
 * Exposes the stored settings of a generic cap as typed, read-only properties. Every getter asks
 * the DynamicModule base for one key through TryGetValue and returns null when that key is not
 * stored, so callers can tell "not set" apart from false, zero or an empty quantity. Closure is
 * kept as a raw int, and Closure_Enum turns it into the nested ClosureOptions enum. The class
 * attribute and TypeName carry the same description name.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using System;

    /// <summary>
    /// Marks the class as a Module in the driver model under the same name that TypeName returns,
    /// so the two strings must be changed together.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "GenericCapPropertiesDescription")]
    public class GenericCapProperties : DynamicModule, ICapProperties, IModule, IModuleReference, ICapability
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create instances, and the
        /// properties below have no setters.
        /// </summary>
        internal GenericCapProperties()
        {
        }

        public static string TypeName =>
            "GenericCapPropertiesDescription";

        /// <summary>
        /// Reads the class attribute by reflection each time. Index [0] throws if the attribute is
        /// removed, and the "as" cast gives null if it is of another type.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            (typeof(GenericCapProperties).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

        /// <summary>
        /// Null here means the key is absent, not false. The other bool? and int? getters follow
        /// the same pattern.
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

        public Quantity Offset
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("Offset", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Converts Closure by parsing its text. For example, a stored 2 becomes "2" and then
        /// Crimp. A number outside 0 to 3 still parses to an unnamed value, and an absent Closure
        /// makes Enum.Parse throw, so check Closure.HasValue first.
        /// </summary>
        public ClosureOptions Closure_Enum =>
            ((ClosureOptions)Enum.Parse(typeof(ClosureOptions), this.Closure.ToString()));

        public int? Closure
        {
            get
            {
                int num;
                if (base.TryGetValue<int>("Closure", out num))
                {
                    return new int?(num);
                }
                return null;
            }
        }

        /// <summary>
        /// The order gives the stored numbers: Other 0, Screw 1, Crimp 2, Snap 3.
        /// </summary>
        public enum ClosureOptions
        {
            Other,
            Screw,
            Crimp,
            Snap
        }
    }
}
