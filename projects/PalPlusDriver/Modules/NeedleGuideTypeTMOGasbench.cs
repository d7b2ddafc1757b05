/*
 * Describes a needle guide module that holds an optional Id and an Offset vector. Each property
 * reads a value by its string key through the DynamicModule base's TryGetValue. When the lookup
 * fails, the property returns null instead of a default value.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using NLog;
using System.Linq;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObjectAttribute( DriverModelObjectType.Module, "NeedleGuideTypeTMOGasbenchDescription")]
    public class NeedleGuideTypeTMOGasbench : DynamicModule
    {
    	internal NeedleGuideTypeTMOGasbench()
    	{
    	}
        
    	/// <summary>
    	/// Because of new, this hides the base TypeName, so the value a caller gets depends on the
    	/// static type used. The string matches the one in the class attribute.
    	/// </summary>
    	public new static string TypeName { get { return "NeedleGuideTypeTMOGasbenchDescription"; } }
    	
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection reads only this class's own attribute (inherit is false). Index 0
                // holds because exactly one DriverModelObjectAttribute sits on this class.
                return (typeof(NeedleGuideTypeTMOGasbench).GetCustomAttributes(typeof(DriverModelObjectAttribute), false) as DriverModelObjectAttribute[])[0] as DriverModelObjectAttribute;
            }
        }
    	/// <summary>Internal Id of the NeedleGuideType. May or May not have a fixed value.</summary> 
    	public int? Id
    	{
    		get
    		{
    			int value;
    			// A failed lookup returns null rather than 0, so callers can tell an absent Id
    			// from a stored zero.
    			if(TryGetValue<int>("Id", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}

    	/// <summary>Offset from zero (flange) of needle guide in the Z-axis for Gasbench needle.</summary> 
    	public EuclideanVector Offset
    	{
    		get
    		{
    			EuclideanVector value;
    			if(TryGetValue<EuclideanVector>("Offset", out value))
    			{
    				return value;
    			} 
    			return null;
    		}
    	}
    }
}
