using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Adapter fitted to a tool.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolAdapter)]
	public interface IToolAdapter : IAttachable, IMoveTarget
	{
	}
}
