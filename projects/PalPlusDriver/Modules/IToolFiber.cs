using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolFiber/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:FIBER. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolFiber)]
	public interface IToolFiber : ITool
	{
		/// <summary>
		/// Fiber tool with lengths, a standby offset and alignment values for left and right heads.
		/// </summary>
		Quantity PhaseLength { get; }
		Quantity FiberLength { get; }
		Quantity StandbyPositionOffset { get; }
		Quantity FiberAlignmentLeftHead { get; }
		Quantity FiberAlignmentRightHead { get; }
		/// <summary>
		/// Direction the fiber is exposed, as an integer code.
		/// </summary>
		int? FiberExposureDirection { get; }
		/// <summary>
		/// Whether the fiber must be aligned before use.
		/// </summary>
		bool? NeedsFiberAlignment { get; }
	}
}
