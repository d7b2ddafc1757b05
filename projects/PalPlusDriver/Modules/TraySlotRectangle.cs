/*
 * Registers a rectangular tray slot module and adds no properties of its own, so all it offers
 * comes from DynamicModule and the ITraySlot contract.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "TraySlotRectangleDescription")]
    public class TraySlotRectangle : DynamicModule, ITraySlot
    {
        /// <summary>
        /// Internal, so only the driver assembly constructs it.
        /// </summary>
        internal TraySlotRectangle() { }

        public static string TypeName
        {
            get { return "TraySlotRectangleDescription"; }
        }

        /// <summary>
        /// Reflection read of the class attribute; [0] throws IndexOutOfRangeException if the
        /// attribute is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException
                return
                    typeof (TraySlotRectangle).GetCustomAttributes(typeof (DriverModelObjectAttribute), false)[0]
                        as DriverModelObjectAttribute;
            }
        }
    }
}
