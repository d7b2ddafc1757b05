/*
 * Declares the ICentrifuge capability, combining object container, move target and rotator roles
 * with speed and rotor temperature quantities and a nullable g-force reading.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ICentrifuge)]
	public interface ICentrifuge : IModule, IObjectContainer, IMoveTarget, IRotator
	{
		Quantity ActualSpeed { get; }
		int? ActualGForce { get; }
		Quantity ActualRotorTemperature { get; }
	}
}
