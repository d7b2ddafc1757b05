/*
 * Presents a well plate module as typed, read-only properties over its DynamicModule values,
 * covering tray identity, slot placement, indexing, volume and wipe-off settings. Every getter
 * looks up one key with TryGetValue and returns the value, or null when the lookup fails. Many
 * keys match those Rack reads, such as TrayType, SlotIndex and PositionCount. Each class keeps its
 * own copy of those getters, so renaming a key in one leaves the other unchanged.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "WellPlateDescription")]
    public class WellPlate : DynamicModule, IWellPlate
    {
        /// <summary>
        /// Internal, so only the driver assembly constructs it.
        /// </summary>
        internal WellPlate() { }

        /// <summary>
        /// Must stay equal to the attribute name on the class, which Metadata reads separately.
        /// </summary>
        public static string TypeName
        {
            get { return "WellPlateDescription"; }
        }

        /// <summary>
        /// Reflection read of the class attribute; [0] throws if the attribute is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException
                return
                    typeof (WellPlate).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// A missing key and a stored null string both come back as null.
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
        /// Returns the stored link as is, without resolving it to the container module.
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
        /// A null result means the key was absent, while 0 means a stored zero.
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
        /// Read independently of PositionCount; nothing here checks that the two agree.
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

        /// <summary>
        /// Returned as the stored Quantity object, or null when absent.
        /// </summary>
        public Quantity MaxVolume
        {
            get
            {
                Quantity res;
                if (TryGetValue("MaxVolume", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Read separately from CanWipeOff; nothing here requires one when the other is set.
        /// </summary>
        public EuclideanVector WipeOffOffset
        {
            get
            {
                EuclideanVector res;
                if (TryGetValue("WipeOffOffset", out res))
                    return res;

                return null;
            }
        }

        public bool? CanWipeOff
        {
            get
            {
                bool res;
                if (TryGetValue("CanWipeOff", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// Link to the plate's type module, or null when the lookup fails.
        /// </summary>
        public IModuleReference WellPlateType
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("WellPlateType", out res))
                    return res;

                return null;
            }
        }

        /// <summary>
        /// bool? keeps a missing HasFoil distinct from a stored false.
        /// </summary>
        public bool? HasFoil
        {
            get
            {
                bool res;
                if (TryGetValue("HasFoil", out res))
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
    }
}
