using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Tray holder with three slots.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.I3SlotTrayHolder)]
	public interface I3SlotTrayHolder : IModule, ICapability
	{
	}
}
