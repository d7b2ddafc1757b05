/*
 * Declares IWashStation: a move target, wash source and waste target with a type and a wash vial
 * count.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IWashStation)]
	public interface IWashStation : IModule, IMoveTarget, IWashSource, IWasteTarget
	{
		string Type { get; }
		int? WashVialCount { get; }
	}
}
