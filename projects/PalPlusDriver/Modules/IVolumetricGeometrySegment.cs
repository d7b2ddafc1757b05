using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Segment of a volumetric geometry.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IVolumetricGeometrySegment)]
	public interface IVolumetricGeometrySegment : IModule, ICapability
	{
	}
}
