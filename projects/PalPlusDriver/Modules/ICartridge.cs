using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Cartridge that the robot places and removes.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ICartridge)]
	public interface ICartridge : IModule, ICapability
	{
	}
}
