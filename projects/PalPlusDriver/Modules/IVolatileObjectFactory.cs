using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Module that creates volatile objects, such as vials taken from a tray.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IVolatileObjectFactory)]
	public interface IVolatileObjectFactory : IObjectContainer, IMoveTarget
	{
	}
}
