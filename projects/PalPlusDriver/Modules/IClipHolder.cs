using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Holder for clips.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IClipHolder)]
	public interface IClipHolder : IModule, ICapability
	{
	}
}
