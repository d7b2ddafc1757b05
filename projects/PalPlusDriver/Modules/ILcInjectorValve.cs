using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Valve of an LC injector.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ILcInjectorValve)]
	public interface ILcInjectorValve : ITwoPositionNPortValve
	{
	}
}
