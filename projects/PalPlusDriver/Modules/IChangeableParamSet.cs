using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Module whose parameter set can be changed.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IChangeableParamSet)]
	public interface IChangeableParamSet : IModule, ICapability
	{
	}
}
