/*
 * Presents a cartridge type module's stored definition as read-only typed properties: flags,
 * physical dimensions, an anchor offset, needle penetration limits and speeds, an attachment
 * specifier and a needle transport flag. It implements IRackItemType, as LinerType does. Many of
 * its keys (Diameter, Height, Volume, ZTolerance and the penetration values) use the same names
 * Cartridge reads. Each getter calls the inherited TryGetValue once per access and maps a failed
 * lookup to null. Nothing is cached, so a later read reflects whatever the module holds at that
 * time.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Type string shared with TypeName below; the two literals must be kept equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "CartridgeTypeDescription")]
    public class CartridgeType : DynamicModule, IRackItemType
    {
        internal CartridgeType() : base() { }
  
        #region IRackItemType Members
        public static string TypeName { get { return "CartridgeTypeDescription"; } }
        /// <summary>
        /// Private and read by reflection on each access; the [0] index assumes the attribute
        /// declared above stays on this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(CartridgeType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }



        /// <summary>
        /// bool? is three-valued: true, false, or null when TryGetValue reports no bool under the
        /// key, so a missing flag is not the same as false.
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

        /// <summary>
        /// Returns the stored Quantity as is; a null here means the value is absent, not zero.
        /// </summary>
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
        /// Read by the type modules, here and in LinerType, but by neither Cartridge nor Liner.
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

        /// <summary>
        /// Null for a missing key; otherwise the stored integer is returned unchanged, with no
        /// range check here.
        /// </summary>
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
        /// DefNdlPenetrDepth and MaxNdlPenetrDepth are read independently; nothing here checks that
        /// the default stays within the maximum.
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

        /// <summary>
        /// Unlike LinerType, this type also reads AllowNeedleTransport; a null result means no bool
        /// is stored under that key.
        /// </summary>
        public bool? AllowNeedleTransport
        {
            get
            {
                bool value;
                if (TryGetValue<bool>("AllowNeedleTransport", out value))
                {
                    return value;
                }
                return null;
            }
        }
        #endregion

  
    }
}
