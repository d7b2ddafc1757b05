/*
 * Exposes a change slot module's stored settings through the IParkSlot interface: the park station
 * name, a reference under Tool, the slot index and one docking position per head. Each getter
 * reads one named key through the inherited TryGetValue and returns null when that lookup fails.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "ChangeSlotDescription")]
    public class ChangeSlot : DynamicModule, IParkSlot
    {
        internal ChangeSlot() : base() { }
  
        #region IParkSlot Members
        public static string TypeName { get { return "ChangeSlotDescription"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ChangeSlot).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }



        public string ParkStationName
        {
            get
            {
                string value;
                if (TryGetValue<string>("ParkStationName", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Yields the stored module reference only; it does not check what kind of module the
        /// reference points to.
        /// </summary>
        public IModuleReference Tool
        {
            get
            {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("Tool", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Null when no int is stored; otherwise the index is returned unchanged, with no bounds
        /// check.
        /// </summary>
        public int? ChangeSlotIndex
        {
            get
            {
                int value;
                if (TryGetValue<int>("ChangeSlotIndex", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The left and right head positions are read under separate keys, so either may be null
        /// while the other is set.
        /// </summary>
        public EuclideanVector DockingPositionLeftHead
        {
            get
            {
                EuclideanVector value;
                if (TryGetValue<EuclideanVector>("DockingPositionLeftHead", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public EuclideanVector DockingPositionRightHead
        {
            get
            {
                EuclideanVector value;
                if (TryGetValue<EuclideanVector>("DockingPositionRightHead", out value))
                {
                    return value;
                }
                return null;
            }
        }
        #endregion

        }
}
