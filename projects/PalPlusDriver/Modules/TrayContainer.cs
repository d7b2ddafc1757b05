using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Container that holds trays in its slots (tray holder, stack, drawer).
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.TrayContainer)]
	public interface TrayContainer : IModule, ICapability
	{
	}
}
