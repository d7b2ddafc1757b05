/*
 * Declares the IMoveTarget capability, which several module interfaces extend; MaxIndex is
 * nullable, so it may hold no value.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IMoveTarget)]
	public interface IMoveTarget : IModule
	{
		int? MaxIndex { get; }
	}
}
