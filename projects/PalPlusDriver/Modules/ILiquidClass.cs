using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Liquid class: the handling parameters for one kind of liquid.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ILiquidClass)]
	public interface ILiquidClass : IModule, ICapability
	{
	}
}
