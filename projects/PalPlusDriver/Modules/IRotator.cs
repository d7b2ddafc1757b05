using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Module that turns at a set speed (agitators, stirrers).
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IRotator)]
	public interface IRotator : IModule, ICapability
	{
	}
}
