/*
 * Marks a tray slot module as an ITraySlot with no values of its own. It only supplies the type
 * name and the attribute lookup that identify it.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute( DriverModelObjectType.Module, "TMOTraySlotGBDescription")]
    public class TMOTraySlotGB : DynamicModule, ITraySlot
    {
    	internal TMOTraySlotGB()
    	{
    	}
        
    	public new static string TypeName { get { return "TMOTraySlotGBDescription"; } }
    	
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // GetCustomAttributes with inherit false returns only this class's attribute,
                // taken at index 0.
                return (typeof(TMOTraySlotGB).GetCustomAttributes(typeof(DriverModelObjectAttribute), false) as DriverModelObjectAttribute[])[0] as DriverModelObjectAttribute;
            }
        }
    }
}
