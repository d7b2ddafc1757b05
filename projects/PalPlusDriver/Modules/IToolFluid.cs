using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolFluid/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:FLUID. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolFluid)]
	public interface IToolFluid : ITool
	{
		/// <summary>
		/// Fluid tool; the only property it adds is the needle length.
		/// </summary>
		Quantity NeedleLength { get; }
	}
}
