/*
 * Exposes a tray holder module's stored settings as typed, read-only properties: a slot count and
 * one configuration string per slot. Each getter fetches its value by name through the inherited
 * TryGetValue. The class carries a DriverModelObject attribute that can be read back by
 * reflection, and the public TypeName repeats that attribute's string. Nothing is cached or
 * written here, so every read goes back to the module's stored values.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "BRUNMRTrayHolderDescription")]
    public class BRUNMRTrayHolder : DynamicModule, I3SlotTrayHolder
    {
        /// <summary>
        /// Internal, so only code in this assembly, or in one granted access, can create instances.
        /// </summary>
        internal BRUNMRTrayHolder() : base() { }
  
        #region I3SlotTrayHolder Members
        public static string TypeName { get { return "BRUNMRTrayHolderDescription"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(BRUNMRTrayHolder).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }



        /// <summary>
        /// Null when TryGetValue reports no int under the key, so callers can tell a missing count
        /// from a stored zero.
        /// </summary>
        public int? SlotCount
        {
            get
            {
                int value;
                if (TryGetValue<int>("SlotCount", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public string Slot1Config
        {
            get
            {
                string value;
                if (TryGetValue<string>("Slot1Config", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public string Slot2Config
        {
            get
            {
                string value;
                if (TryGetValue<string>("Slot2Config", out value))
                {
                    return value;
                }
                return null;
            }
        }

        public string Slot3Config
        {
            get
            {
                string value;
                if (TryGetValue<string>("Slot3Config", out value))
                {
                    return value;
                }
                return null;
            }
        }
        #endregion

  
    }
}
