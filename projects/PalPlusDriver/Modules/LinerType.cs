/*
 * Exposes a liner type module's stored definition as read-only typed properties, alongside a small
 * CapTypeOptions enum. Most getters follow one pattern: they call the inherited TryGetValue for a
 * named key and return null if it fails. CapType_Enum is the exception: it reads the CapType
 * integer through that getter, turns it into text and parses the text into CapTypeOptions, so it
 * throws rather than returning null when nothing is stored. Compared with CartridgeType it adds
 * the cap settings and has no NeedleLength or AllowNeedleTransport getters.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "LinerTypeDescription")]
    public class LinerType : DynamicModule, IRackItemType
    {
        internal LinerType() : base() { }

        /// <summary>
        /// The member values are the integers stored under CapType, and CapType_Enum relies on that
        /// match, so members must not be renumbered apart from the stored data.
        /// </summary>
        public enum CapTypeOptions
        {
            /// <summary>
            /// Only 0 and 2 have names; any other stored integer has no named member.
            /// </summary>
            NoCap = 0,
            NonMagneticCap = 2
        }

        #region IRackItemType Members
        public static string TypeName { get { return "LinerTypeDescription"; } }
        /// <summary>
        /// Reflection lookup with inherit false; [0] throws IndexOutOfRangeException if the
        /// DriverModelObject attribute is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(LinerType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }



        /// <summary>
        /// Null when no bool is stored under the key, which is distinct from a stored false.
        /// </summary>
        public bool? IsImmutable
        {
            get
            {
                bool value;
                if (TryGetValue<bool>("IsImmutable", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public bool? IsEmbeddedResource
        {
            get
            {
                bool value;
                if (TryGetValue<bool>("IsEmbeddedResource", out value))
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
        /// AnchorOffset is also read by CartridgeType, under the same key name.
        /// </summary>
        public Quantity AnchorOffset
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("AnchorOffset", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public bool? DisposeInWasteContainer
        {
            get
            {
                bool value;
                if (TryGetValue<bool>("DisposeInWasteContainer", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public int? AttachmentSpecifier
        {
            get
            {
                int value;
                if (TryGetValue<int>("AttachmentSpecifier", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Trace: a CapType of 2 becomes "2", which Enum.Parse reads as a number and maps to
        /// NonMagneticCap, and 0 gives NoCap. Enum.Parse also accepts a number that has no named
        /// member, so a stored 5 returns (CapTypeOptions)5 without error. When CapType is null
        /// there is no text to parse and Enum.Parse throws ArgumentException, so callers that must
        /// cope with a missing value check CapType first.
        /// </summary>
        public CapTypeOptions CapType_Enum
        {
            get
            {
                return (CapTypeOptions)Enum.Parse(typeof(CapTypeOptions), CapType.ToString());
            }
        }

        /// <summary>
        /// The raw stored integer behind CapType_Enum; read this property when a missing value must
        /// come back as null.
        /// </summary>
        public int? CapType
        {
            get
            {
                int value;
                if (TryGetValue<int>("CapType", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the IModuleReference stored under CapProperties, or null; it is read
        /// independently of CapType, so the two are not checked against each other.
        /// </summary>
        public IModuleReference CapProperties
        {
            get
            {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("CapProperties", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Default and maximum penetration depths come from separate keys and are not compared
        /// here.
        /// </summary>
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
        #endregion

    }
}
