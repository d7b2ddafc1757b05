using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: robotArm/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:ROBOT_ARM. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IRobotArm)]
	public interface IRobotArm : IModule
	{
		/// <summary>
		/// Home and eject positions are vectors; the flag below says whether home was set
		/// explicitly.
		/// </summary>
		EuclideanVector HomePosition { get; }
		bool? HomePositionExplicitlySet { get; }
		EuclideanVector EjectPosition { get; }
		/// <summary>
		/// Factor applied to the arm's acceleration.
		/// </summary>
		Quantity AccelerationFactor { get; }
	}
}
