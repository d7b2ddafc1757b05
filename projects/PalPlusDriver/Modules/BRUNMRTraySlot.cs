/*
 * Declares a tray slot module that adds no settings of its own to DynamicModule and is tagged with
 * DriverModelObject, whose type string TypeName repeats.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "BRUNMRTraySlotDescription")]
    public class BRUNMRTraySlot : DynamicModule, ITraySlot
    {
        internal BRUNMRTraySlot() : base() { }
  
        #region ITraySlot Members
        public static string TypeName { get { return "BRUNMRTraySlotDescription"; } }
        /// <summary>
        /// Reads the attribute by reflection; the [0] index throws if the attribute is ever removed
        /// from the class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(BRUNMRTraySlot).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        #endregion

  
    }
}
