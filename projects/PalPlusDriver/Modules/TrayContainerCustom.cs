using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: TrayContainerCustomDescription
	/// Defines a tray container of custom form.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "TrayContainerCustomDescription")]
	public class TrayContainerCustom : DynamicModule, TrayContainer
	{
		/// <summary>
		/// Instances can only be created inside this assembly. TrayContainerType is a reference to
		/// another module rather than an inline value. Both it and SlotCount return null when their
		/// stored value is missing or has a different type.
		/// </summary>
		internal TrayContainerCustom() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "TrayContainerCustomDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(TrayContainerCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;


		#region Implement TrayContainer

		/// <summary>
		/// Returns the tray container specification.
		/// </summary>
		public IModuleReference TrayContainerType { get { IModuleReference value; if (this.TryGetValue<IModuleReference>(@"TrayContainerType", out value)) return value; return null; } }

		/// <summary>
		/// Returns the number of slots for this tray holder.
		/// </summary>
		public int? SlotCount { get { int value; if (this.TryGetValue<int>(@"SlotCount", out value)) return value; return null; } }

		#endregion
	}
}
