using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary> 
    /// N-port Valves with 2 working positions. 
    /// Examples: Colum Valve, Detector Valve, Bypass Valve, Trap Valve. 
    /// Address: twoPositionNPortValve/&lt;designator&gt;/ 
    /// 
    /// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:N_PORT_SWITCHABLE_VALVE. This object type is defined in the following insight file(s): 
    /// insight_33_current.xml 
    /// ValveTypes_V07.xml 
    /// 
    /// Description: 
    /// N-port Valves with 2 working positions. 
    /// Examples: Colum Valve, Detector Valve, Bypass Valve, Trap Valve. 
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ITwoPositionNPortValve)]
    public interface ITwoPositionNPortValve : IModule
    {
        /// <summary>
        /// Time the valve needs to switch between its two positions.
        /// </summary>
        Quantity SwitchTime { get; }
    }
}
