/*
 * Exposes the stored settings of a screw cap as typed, read-only properties. It carries the same
 * general cap keys as the generic cap (immutability, dimensions, offset, closure) plus thread
 * height and handedness and the factors for screwing, unscrewing and jaw chuck force. Each getter
 * reads one key from the DynamicModule base through TryGetValue and returns null when the key is
 * missing. Two int-backed settings, Closure and ThreadHandedness, each get an _Enum companion that
 * parses the raw number into a nested enum. Both _Enum properties depend on their raw value being
 * present.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using System;

    /// <summary>
    /// Registers the class as a Module named by the same string that TypeName returns. The
    /// attribute and TypeName must stay equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ScrewCapPropertiesDescription")]
    public class ScrewCapProperties : DynamicModule, ICapProperties, IModule, IModuleReference, ICapability
    {
        /// <summary>
        /// Being internal, the constructor keeps creation inside this assembly. The values come
        /// only from the base's store, because no property here has a setter.
        /// </summary>
        internal ScrewCapProperties()
        {
        }

        public static string TypeName =>
            "ScrewCapPropertiesDescription";

        /// <summary>
        /// Looks up the class attribute through reflection on every access. It throws at index [0]
        /// if the attribute is gone.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            (typeof(ScrewCapProperties).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

        /// <summary>
        /// A null result means the key was never stored. The caller decides what default applies.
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
                // The Quantity stored under the key is handed back as is, and null is returned
                // when the key is absent. Every Quantity getter below follows this pattern.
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
        /// Parses Closure's text into ClosureOptions. For example, 1 gives "1" and then Screw. An
        /// absent Closure leads to an Enum.Parse exception, so test Closure.HasValue before reading
        /// this.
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
        /// This Quantity getter and the ones after it hold thread geometry and motion factors that
        /// are specific to screw caps.
        /// </summary>
        public Quantity ThreadHeight
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ThreadHeight", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// Maps the stored number through its text. For example, 1 gives "1" and then LeftHanded,
        /// and 0 gives RightHanded. Values other than 0 and 1 parse to unnamed members, and a
        /// missing ThreadHandedness throws inside Enum.Parse.
        /// </summary>
        public ThreadHandednessOptions ThreadHandedness_Enum =>
            ((ThreadHandednessOptions)Enum.Parse(typeof(ThreadHandednessOptions), this.ThreadHandedness.ToString()));

        public int? ThreadHandedness
        {
            get
            {
                int num;
                if (base.TryGetValue<int>("ThreadHandedness", out num))
                {
                    return new int?(num);
                }
                return null;
            }
        }

        /// <summary>
        /// Each factor is returned as a Quantity exactly as stored. This class does no scaling or
        /// range checking.
        /// </summary>
        public Quantity ScrewingSpeedFactor
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ScrewingSpeedFactor", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity ScrewingForceFactor
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("ScrewingForceFactor", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity UnscrewingSpeedFactor
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("UnscrewingSpeedFactor", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        public Quantity JawChuckForceFactor
        {
            get
            {
                Quantity quantity;
                if (base.TryGetValue<Quantity>("JawChuckForceFactor", out quantity))
                {
                    return quantity;
                }
                return null;
            }
        }

        /// <summary>
        /// The numbers run in declaration order: Other 0, Screw 1, Crimp 2, Snap 3. Reordering the
        /// members changes how stored ints are read.
        /// </summary>
        public enum ClosureOptions
        {
            Other,
            Screw,
            Crimp,
            Snap
        }

        /// <summary>
        /// RightHanded is 0 and LeftHanded is 1 by declaration order.
        /// </summary>
        public enum ThreadHandednessOptions
        {
            RightHanded,
            LeftHanded
        }
    }
}
