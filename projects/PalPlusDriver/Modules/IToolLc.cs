using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolLc/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:LC_TOOL. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolLc)]
	public interface IToolLc : IToolLiquid, IWashSource
	{
		/// <summary>
		/// LC tool that is also a wash source, with bubble filter and bubble detector settings.
		/// </summary>
		int? BubbleFilter { get; }
		bool? BubbleDetectorEnabled { get; }
	}
}
