/*
 * Declares the IAttachable capability: a move-target module exposing its Height as a Quantity.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IAttachable)]
	public interface IAttachable : IModule, IMoveTarget
	{
		Quantity Height { get; }
	}
}
