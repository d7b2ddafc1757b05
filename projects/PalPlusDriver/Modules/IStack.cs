/*
 * Declares the IStack capability, whose nullable DrawerSensors flag may be true, false or unset.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IStack)]
	public interface IStack : IModule
	{
		bool? DrawerSensors { get; }
	}
}
