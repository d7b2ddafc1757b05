/*
 * Models a custom tray slot whose single property, SlotType, reads a link to its slot type module
 * from the DynamicModule values and returns null when the lookup fails.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "TraySlotCustomDescription")]
    public class TraySlotCustom : DynamicModule, ITraySlot
    {
        /// <summary>
        /// Internal, so only the driver assembly constructs it.
        /// </summary>
        internal TraySlotCustom() { }

        public static string TypeName
        {
            get { return "TraySlotCustomDescription"; }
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
                    typeof (TraySlotCustom).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Null covers both a missing key and a stored null reference.
        /// </summary>
        public IModuleReference SlotType
        {
            get
            {
                IModuleReference res;
                if (TryGetValue("SlotType", out res))
                    return res;

                return null;
            }
        }
    }
}
