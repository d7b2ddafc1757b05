using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Temperature controlled vial holder.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IIncubator)]
	public interface IIncubator : IVialContainer, IObjectContainer, IMoveTarget, ITemperatureControl
	{
	}
}
