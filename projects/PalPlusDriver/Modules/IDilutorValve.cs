/*
 * Declares the IDilutorValve capability: a port count, a switch time, and port numbers for the
 * tool, home, current and plunger-homing positions, each int? so it may be absent.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IDilutorValve)]
	public interface IDilutorValve : IModule
	{
		int? NumberOfPorts { get; }
		Quantity SwitchTime { get; }
		int? ToolPositionPort { get; }
		int? HomePositionPort { get; }
		int? CurrentPositionPort { get; }
		int? PlungerHomingPositionPort { get; }
	}
}
