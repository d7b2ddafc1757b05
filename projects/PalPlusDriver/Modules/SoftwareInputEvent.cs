using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: SoftwareInputEventDescription
	/// A software input event: an input signal that clients set instead of a hardware line.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "SoftwareInputEventDescription")]
	public class SoftwareInputEvent : DynamicModule
	{
		/// <summary>
		/// Instances can only be created inside this assembly. SignalOn reads the stored value and
		/// returns null when it is absent, so null means no state was found, not that the event is
		/// off.
		/// </summary>
		internal SoftwareInputEvent() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "SoftwareInputEventDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(SoftwareInputEvent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		#region Implement SoftwareInputEvent

		/// <summary>
		/// Reads the state of the event.
		/// </summary>
		public bool? SignalOn { get { bool value; if (this.TryGetValue<bool>(@"SignalOn", out value)) return value; return null; } }

		#endregion
	}
}
