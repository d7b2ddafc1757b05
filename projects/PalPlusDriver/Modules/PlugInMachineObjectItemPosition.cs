/*
 * Wraps a dynamic module registered as PlugInMachineObjectItemPositionDescription. It exposes
 * plug-in type, controller address and state strings, extension distances along X, Y and Z, a
 * referenced item type, strip settings and counts. Each property performs its own TryGetValue
 * lookup on every access, so no values are cached and each read reflects whatever the module
 * currently stores.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class PlugInMachineObjectItemPosition : DynamicModule, IVolatileObjectFactory, IMoveTarget, ITeachTarget, IPlugInObject
	{
		internal PlugInMachineObjectItemPosition() { }

		public const string TypeName = "PlugInMachineObjectItemPositionDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(PlugInMachineObjectItemPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		public int? MaxIndex => TryGetValue("MaxIndex", out int value) ? value : (int?)null;

		/// <summary>
		/// The Writeable variants are stored under keys separate from PlugInType, ControllerAddress
		/// and State. Each pair is read independently, and nothing here keeps the two in step.
		/// </summary>
		public string PlugInTypeWriteable => TryGetValue("PlugInTypeWriteable", out string value) ? value : null;

		public string PlugInType => TryGetValue("PlugInType", out string value) ? value : null;

		public string ControllerAddressWriteable => TryGetValue("ControllerAddressWriteable", out string value) ? value : null;

		public string ControllerAddress => TryGetValue("ControllerAddress", out string value) ? value : null;

		public string StateWriteable => TryGetValue("StateWriteable", out string value) ? value : null;

		public string State => TryGetValue("State", out string value) ? value : null;

		/// <summary>
		/// Each axis has an overall extension plus per-side values, and X and Y also have cavity
		/// variants. All of these are independent keys, so a missing side returns null even when
		/// the overall value is present.
		/// </summary>
		public Quantity ExtensionX => TryGetValue("ExtensionX", out Quantity value) ? value : null;

		public Quantity ExtensionXLeft => TryGetValue("ExtensionXLeft", out Quantity value) ? value : null;

		public Quantity ExtensionXLeftCavity => TryGetValue("ExtensionXLeftCavity", out Quantity value) ? value : null;

		public Quantity ExtensionXRight => TryGetValue("ExtensionXRight", out Quantity value) ? value : null;

		public Quantity ExtensionXRightCavity => TryGetValue("ExtensionXRightCavity", out Quantity value) ? value : null;

		public Quantity ExtensionY => TryGetValue("ExtensionY", out Quantity value) ? value : null;

		public Quantity ExtensionYFront => TryGetValue("ExtensionYFront", out Quantity value) ? value : null;

		public Quantity ExtensionYFrontCavity => TryGetValue("ExtensionYFrontCavity", out Quantity value) ? value : null;

		public Quantity ExtensionYBack => TryGetValue("ExtensionYBack", out Quantity value) ? value : null;

		public Quantity ExtensionYBackCavity => TryGetValue("ExtensionYBackCavity", out Quantity value) ? value : null;

		public Quantity ExtensionZ => TryGetValue("ExtensionZ", out Quantity value) ? value : null;

		public Quantity ExtensionZUp => TryGetValue("ExtensionZUp", out Quantity value) ? value : null;

		public Quantity ExtensionZDown => TryGetValue("ExtensionZDown", out Quantity value) ? value : null;

		/// <summary>
		/// Returns the stored reference to another module, not the module itself, and null when no
		/// IModuleReference is stored.
		/// </summary>
		public IModuleReference ItemType => TryGetValue("ItemType", out IModuleReference value) ? value : null;

		public bool? PositiveStripDirection => TryGetValue("PositiveStripDirection", out bool value) ? value : (bool?)null;

		public Quantity StripHeight => TryGetValue("StripHeight", out Quantity value) ? value : null;

		/// <summary>
		/// PositionCount and MaxIndex are separate keys, and nothing here derives one from the
		/// other.
		/// </summary>
		public int? PositionCount => TryGetValue("PositionCount", out int value) ? value : (int?)null;
	}
}
