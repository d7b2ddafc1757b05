/*
 * Declares the IMinPenetrationDepthTarget capability, whose single read-only member
 * MinNdlPenetrDepth is a Quantity.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IMinPenetrationDepthTarget)]
	public interface IMinPenetrationDepthTarget : IModule
	{
		Quantity MinNdlPenetrDepth { get; }
	}
}
