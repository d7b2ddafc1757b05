/*
 * Exposes a tray holder module's slot count and two slot configuration strings, each read by key
 * through the DynamicModule base's TryGetValue. A failed lookup yields null. The class also
 * declares ITeachTarget and TrayContainer, and carries the same type name and attribute lookup as
 * the needle guide module.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute( DriverModelObjectType.Module, "TMOTrayHolderGBDescription")]
    public class TMOTrayHolderGB : DynamicModule, ITeachTarget, TrayContainer
    {
    	internal TMOTrayHolderGB()
    	{
    	}
        
    	public new static string TypeName { get { return "TMOTrayHolderGBDescription"; } }
    	
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // With inherit set to false, only the single attribute placed on this class is
                // returned, and the code takes it at index 0.
                return (typeof(TMOTrayHolderGB).GetCustomAttributes(typeof(DriverModelObjectAttribute), false) as DriverModelObjectAttribute[])[0] as DriverModelObjectAttribute;
            }
        }
    	/// <summary>Number of slots to be reserved as system resources, e.g. for needle wash station.</summary> 
    	public int? SlotCount
    	{
    		get
    		{
    			int value;
    			// A failed lookup gives null, not 0, so an unset count differs from zero slots.
    			if(TryGetValue<int>("SlotCount", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Small/Large? Must be Straight if GB</summary> 
    	public string Slot1Config
    	{
    		get
    		{
    			string value;
    			// Slot configurations stay raw strings. Nothing here checks them against the sizes
    			// named in the summaries.
    			if(TryGetValue<string>("Slot1Config", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Small/Straight/Large?</summary> 
    	public string Slot2Config
    	{
    		get
    		{
    			string value;
    			if(TryGetValue<string>("Slot2Config", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}
    }
}
