using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Module that screws caps onto vials.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ICapper)]
	public interface ICapper : IObjectContainer, IMoveTarget
	{
	}
}
