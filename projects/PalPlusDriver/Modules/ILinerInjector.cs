using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Injector with an exchangeable liner.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ILinerInjector)]
	public interface ILinerInjector : IInjector, IMoveTarget, IVolatileObjectFactory, IObjectContainer
	{
	}
}
