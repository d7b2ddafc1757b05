using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: wellPlate/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:WELLPLATE. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IWellPlate)]
	public interface IWellPlate : ITray
	{
		/// <summary>
		/// Well plate tray with a maximum well volume and wipe-off settings.
		/// </summary>
		Quantity MaxVolume { get; }
		/// <summary>
		/// Offset for the wipe-off move; used when CanWipeOff is true.
		/// </summary>
		EuclideanVector WipeOffOffset { get; }
		bool? CanWipeOff { get; }
	}
}
