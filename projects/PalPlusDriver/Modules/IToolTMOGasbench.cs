using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolTMOGasbench/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:TMO_GAS_TOOL. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolTMOGasbench)]
	public interface IToolTMOGasbench : ITool
	{
		/// <summary>
		/// TMO gas bench tool with a needle mode code.
		/// </summary>
		int? NeedleMode { get; }
	}
}
