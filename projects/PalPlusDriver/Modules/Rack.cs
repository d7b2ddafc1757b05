/*
 * Presents a rack module as typed, read-only views over the values held by its DynamicModule base.
 * Every getter looks up one key through TryGetValue and hands back the value or null. Entries such
 * as RackType and TrayContainerReference come back as IModuleReference links to other modules
 * rather than as the modules themselves. CapType_Enum is derived from CapType and so depends on
 * that key being present.
 */
using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "RackDescription")]
    public class Rack : DynamicModule, IRack
    {
        /// <summary>
        /// Internal, so instances can only be created with new from inside the driver assembly.
        /// </summary>
        internal Rack() { }

        /// <summary>
        /// Must stay equal to the name given in the DriverModelObject attribute, which Metadata
        /// reads separately.
        /// </summary>
        public static string TypeName
        {
            get { return "RackDescription"; }
        }

        /// <summary>
        /// Pulls the attribute by reflection; [0] throws IndexOutOfRangeException if the class
        /// loses its DriverModelObject attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException
                return
                    typeof (Rack).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Reference-type getters like this one cannot tell a missing key from a stored null; both
        /// reach the caller as null.
        /// </summary>
        public string Description
        {
            get
            {
                string res;
                if (TryGetValue("Description", out res))
                    return res;

                return null;
            }
        }

        public string TrayType
        {
            get
            {
                string res;
                if (TryGetValue("TrayType", out res))
                    return res;

                return null;
            }
        }

        public string TrayVialTypeName
        {
            get
            {
                string res;
                if (TryGetValue("TrayVialTypeName", out res))
                    return res;

                return null;
            }
        }

        public string TrayContainerName
        {
            get
            {
                string res;
                if (TryGetValue("TrayContainerName", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Returns the stored IModuleReference as is; nothing here resolves it into the module it
        /// points to.
        /// </summary>
        public IModuleReference TrayContainerReference
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("TrayContainerReference", out res))
                    return res;

                return null;
            }
        }

        public IModuleReference TrayVialTypeReference
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("TrayVialTypeReference", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// A missing key gives null and a stored 0 gives 0, so callers can tell "no count" from
        /// "zero".
        /// </summary>
        public int? Count
        {
            get
            {
                int res;
                if (TryGetValue("Count", out res))
                    return res;

                return null;
            }
        }

        public int? SlotIndex
        {
            get
            {
                int res;
                if (TryGetValue("SlotIndex", out res))
                    return res;

                return null;
            }
        }

        public string SlotName
        {
            get
            {
                string res;
                if (TryGetValue("SlotName", out res))
                    return res;

                return null;
            }
        }

        public bool? IsThreePointTaught
        {
            get
            {
                bool res;
                if (TryGetValue("IsThreePointTaught", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// MaxIndex and PositionCount are read from separate keys; nothing here derives one from
        /// the other or checks that they agree.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int res;
                if (TryGetValue("MaxIndex", out res))
                    return res;

                return null;
            }
        }

        public IModuleReference RackType
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("RackType", out res))
                    return res;

                return null;
            }
        }

        public IModuleReference RackItemType
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("RackItemType", out res))
                    return res;

                return null;
            }
        }

        public enum CapTypeOptions
        {
            NoCap = 0,

            MagnetCap = 1,

            NonMagneticCap = 2,
        }

        /// <summary>
        /// Formats CapType as digits and parses them, so 2 yields NonMagneticCap and 0 yields
        /// NoCap; an undefined number like 7 yields an unnamed CapTypeOptions value, not an error.
        /// Read only when CapType has a value, or Enum.Parse throws ArgumentException.
        /// </summary>
        public CapTypeOptions CapType_Enum
        {
            get { return (CapTypeOptions) Enum.Parse(typeof (CapTypeOptions), CapType.ToString()); }
        }

        public int? CapType
        {
            get
            {
                int res;
                if (TryGetValue("CapType", out res))
                    return res;

                return null;
            }
        }

        public int? PositionCount
        {
            get
            {
                int res;
                if (TryGetValue("PositionCount", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Queried again on every access with no caching, so two reads return whatever the base
        /// store holds at each moment.
        /// </summary>
        public int? CurrentIndex
        {
            get
            {
                int res;
                if (TryGetValue("CurrentIndex", out res))
                    return res;

                return null;
            }
        }
    }
}
