/*
 * Declares the IParkSlot capability: the name of its park station and a module reference to its
 * Tool.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IParkSlot)]
	public interface IParkSlot : IModule
	{
		string ParkStationName { get; }
		IModuleReference Tool { get; }
	}
}
