using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Vial that can be moved away from its origin.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IVolatileVial)]
	public interface IVolatileVial : IVolatileObject, IVial
	{
	}
}
