using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Temperature controlled stack.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.ITemperatureControlStack)]
	public interface ITemperatureControlStack : IStack, ITemperatureControl
	{
	}
}
