using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Object that can be moved away from its origin, such as a transported vial.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IVolatileObject)]
	public interface IVolatileObject : IAttachable, IMoveTarget
	{
	}
}
