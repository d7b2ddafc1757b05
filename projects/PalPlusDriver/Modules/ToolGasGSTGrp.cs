/*
 * Declares the gas syringe gripper module type and registers it with the driver model under a
 * description name through the DriverModelObject attribute. It also marks the type as an
 * IToolGSTGripper. TypeName returns that same name.
 */
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Module, "ToolGasGSTGrpDescription")]
	public partial class ToolGasGSTGrp : DynamicModule, IToolGSTGripper
	{
		/// <summary>
		/// Internal, so instances can only be created by code in this assembly.
		/// </summary>
		internal ToolGasGSTGrp() { }

		/// <summary>
		/// Gets the derivable type name
		/// </summary>
		public static string TypeName { get { return "ToolGasGSTGrpDescription"; } }

		#region Metadata attribute

		/// <summary>
		/// Gets metadata of derivable type
		/// </summary>
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
			// Reads the class's own attribute by reflection on every access. Index 0 exists
			// because the class declares the attribute, and false excludes inherited attributes.
			get { return typeof(Telbezo.Palplus.Integration.Driver.Modules.ToolGasGSTGrp).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
		}

		#endregion
	}
}
