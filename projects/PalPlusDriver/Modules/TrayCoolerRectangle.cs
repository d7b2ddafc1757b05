using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: TrayCoolerRectangleDescription
	/// Defines a holder capable of holding a single tray container.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "TrayCoolerRectangleDescription")]
	public class TrayCoolerRectangle : DynamicModule, I3SlotTrayHolder
	{
		/// <summary>
		/// Instances can only be created inside this assembly. Although it declares
		/// I3SlotTrayHolder, this class reads only SlotCount and Slot1Config. Either of those
		/// returns null when its stored value is absent or has a different type.
		/// </summary>
		internal TrayCoolerRectangle() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "TrayCoolerRectangleDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(TrayCoolerRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;


		#region Implement I3SlotTrayHolder

		/// <summary>
		/// Number of slots for this tray holder - currently unused.
		/// </summary>
		public int? SlotCount { get { int value; if (this.TryGetValue<int>(@"SlotCount", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 1.
		/// </summary>
		public string Slot1Config { get { string value; if (this.TryGetValue<string>(@"Slot1Config", out value)) return value; return null; } }

		#endregion
	}
}
