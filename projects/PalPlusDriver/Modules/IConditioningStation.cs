using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Station where fibers or traps are conditioned.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IConditioningStation)]
	public interface IConditioningStation : IMoveTarget
	{
	}
}
