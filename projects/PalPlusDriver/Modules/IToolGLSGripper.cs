using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Gripper tool of the liner exchange system.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolGLSGripper)]
	public interface IToolGLSGripper : IToolGripper
	{
	}
}
