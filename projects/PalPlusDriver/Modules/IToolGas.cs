using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Address: toolGas/&lt;designator&gt;/
	///
	/// This interface is valid for objects with Object Type Id APLR3_OBJECTSV8_SEC:GAS_TOOL. This object type is defined in the following insight file(s):
	/// insight_33_current.xml
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Capability, ModuleCapabilities.IToolGas)]
	public interface IToolGas : IToolFluid, IPurgeable
	{
		/// <summary>
		/// Gas tool that can be purged; refers to the syringe heater module it uses.
		/// </summary>
		IModuleReference SyringeHeaterReference { get; }
	}
}
