/*
 * Declares the ISelectorValve capability, exposing a nullable port count and a switch time
 * Quantity for a valve module.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ISelectorValve)]
	public interface ISelectorValve : IModule
	{
		int? NumberOfPorts { get; }
		Quantity SwitchTime { get; }
	}
}
