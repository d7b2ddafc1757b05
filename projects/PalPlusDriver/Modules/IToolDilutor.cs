/*
 * Declares the IToolDilutor capability, a needle tool that adds a transfer tube volume as a
 * Quantity.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolDilutor)]
	public interface IToolDilutor : IToolNeedle
	{
		Quantity TransferTubeVolume { get; }
	}
}
