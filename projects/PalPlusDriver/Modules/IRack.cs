using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Rack: a tray with positions for rack items.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IRack)]
	public interface IRack : ITray, ITeachTarget, IMoveTarget, IVolatileObjectFactory, IObjectContainer
	{
	}
}
