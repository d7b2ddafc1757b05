/*
 * Declares the base ITool capability, extended by the needle, fiber, fluid and gas-bench tool
 * interfaces, exposing volume, length, type and location.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ITool)]
	public interface ITool : IModule, ICapability
	{
		Quantity Volume { get; }
		Quantity Length { get; }
		string Type { get; }
		string Location { get; }
	}
}
