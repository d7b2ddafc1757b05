using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Properties of a cap (type, thread, torque).
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ICapProperties)]
	public interface ICapProperties : IModule, ICapability
	{
	}
}
