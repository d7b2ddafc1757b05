/*
 * Declares the ITemperatureControl capability: temperature limits, standby temperature, setpoint
 * and actual reading as Quantity values, plus a nullable standby control flag.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ITemperatureControl)]
	public interface ITemperatureControl : IModule
	{
		Quantity MaxTemperature { get; }
		Quantity MinTemperature { get; }
		Quantity StandbyTemperature { get; }
		Quantity TemperatureSetpoint { get; }
		bool? StandbyTempControl { get; }
		Quantity ActualTemperature { get; }
	}
}
