/*
 * Declares the IInjector capability, a move-target module that reports its Type as a string.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IInjector)]
	public interface IInjector : IModule, IMoveTarget
	{
		string Type { get; }
	}
}
