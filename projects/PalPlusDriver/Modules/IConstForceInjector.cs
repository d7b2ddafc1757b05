using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Injector penetrated with a constant force.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IConstForceInjector)]
	public interface IConstForceInjector : IInjector, IMoveTarget
	{
	}
}
