using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Teach target whose position depends on the needle guide.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.INeedleGuideDependentTeachTarget)]
	public interface INeedleGuideDependentTeachTarget : IModule, ICapability
	{
	}
}
