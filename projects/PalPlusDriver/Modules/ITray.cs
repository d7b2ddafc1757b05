using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: tray/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:TRAY. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ITray)]
	public interface ITray : ITeachTarget, IMoveTarget
	{
		/// <summary>
		/// Tray that can be taught and moved to, with links to its container and vial type.
		/// </summary>
		string Description { get; }
		string TrayType { get; }
		string TrayVialTypeName { get; }
		string TrayContainerName { get; }
		IModuleReference TrayContainerReference { get; }
		IModuleReference TrayVialTypeReference { get; }
		int? Count { get; }
		/// <summary>
		/// Slot the tray sits in, by index and name.
		/// </summary>
		int? SlotIndex { get; }
		string SlotName { get; }
		/// <summary>
		/// Whether the tray was taught by three points.
		/// </summary>
		bool? IsThreePointTaught { get; }
	}
}
