using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Type of an item held by a rack, such as a vial type.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IRackItemType)]
	public interface IRackItemType : IModule, ICapability
	{
	}
}
