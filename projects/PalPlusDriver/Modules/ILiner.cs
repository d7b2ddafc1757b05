using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Injector liner.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ILiner)]
	public interface ILiner : IModule, ICapability
	{
	}
}
