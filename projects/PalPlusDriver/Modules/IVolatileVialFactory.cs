using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Module that creates volatile vials.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IVolatileVialFactory)]
	public interface IVolatileVialFactory : IVolatileObjectFactory, IVialContainer
	{
	}
}
