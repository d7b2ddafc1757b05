using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolNeedle/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:NEEDLE_TOOL. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolNeedle)]
	public interface IToolNeedle : ITool
	{
		/// <summary>
		/// Needle tool; the only property it adds is the needle length.
		/// </summary>
		Quantity NeedleLength { get; }
	}
}
