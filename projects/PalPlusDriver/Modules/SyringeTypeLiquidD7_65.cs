/*
 * Declares the liquid syringe module type and registers it with the driver model under a
 * description name through the DriverModelObject attribute. TypeName returns that same name, and
 * Metadata reads the attribute back by reflection.
 */
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObject(DriverModelObjectType.Module, "SyringeTypeLiquidD7_65Description")]
	public partial class SyringeTypeLiquidD7_65 : DynamicModule
	{
		/// <summary>
		/// Internal, so only code in this assembly can construct the module.
		/// </summary>
		internal SyringeTypeLiquidD7_65() { }

		/// <summary>
		/// Gets the derivable type name
		/// </summary>
		public static string TypeName { get { return "SyringeTypeLiquidD7_65Description"; } }

		#region Metadata attribute

		/// <summary>
		/// Gets metadata of derivable type
		/// </summary>
		private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
			// Index 0 exists because the class declares the attribute. Passing false limits the
			// search to attributes declared on this class, and the reflection runs again on every
			// access.
			get { return typeof(Telbezo.Palplus.Integration.Driver.Modules.SyringeTypeLiquidD7_65).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
		}
		#endregion
	}
}
