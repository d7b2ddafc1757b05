using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// LC/MS wash station.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ILcMsWashStation)]
	public interface ILcMsWashStation : IWashStation, IMoveTarget, IWashSource, IWasteTarget
	{
	}
}
