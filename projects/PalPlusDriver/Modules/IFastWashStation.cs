using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Fast wash station.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IFastWashStation)]
	public interface IFastWashStation : IWashStation, IMoveTarget, IWashSource, IWasteTarget
	{
	}
}
