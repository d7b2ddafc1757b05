using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Volumetric geometry of a container.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IVolumetricGeometry)]
	public interface IVolumetricGeometry : IModule, ICapability
	{
	}
}
