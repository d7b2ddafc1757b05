using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Agitator: a rotating holder for vials that can be heated.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IAgitator)]
	public interface IAgitator : IRotator, IObjectContainer, IMoveTarget
	{
	}
}
