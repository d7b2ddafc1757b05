/*
 * Declares the IToolControl capability: nullable flags for tool EEPROM access and a smart
 * interface, and an int? tool mounting state.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolControl)]
	public interface IToolControl : IModule
	{
		bool? ToolEepromAccess { get; }
		bool? HasSmartInterface { get; }
		int? ToolMountingState { get; }
	}
}
