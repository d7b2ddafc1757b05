using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: TrayPlateRectangleDescription
	/// Defines a holder capable of holding a single tray container.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "TrayPlateRectangleDescription")]
	public class TrayPlateRectangle : DynamicModule, I3SlotTrayHolder
	{
		/// <summary>
		/// Instances can only be created inside this assembly. This class matches
		/// TrayHolderRectangle member for member, so a change to one set of setting names probably
		/// belongs in both. Each getter returns null when its name is absent, including the
		/// configuration strings for slots 2 and 3.
		/// </summary>
		internal TrayPlateRectangle() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "TrayPlateRectangleDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(TrayPlateRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;


		#region Implement I3SlotTrayHolder

		/// <summary>
		/// Number of slots for this tray holder - currently unused.
		/// </summary>
		public int? SlotCount { get { int value; if (this.TryGetValue<int>(@"SlotCount", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 1.
		/// </summary>
		public string Slot1Config { get { string value; if (this.TryGetValue<string>(@"Slot1Config", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 2.
		/// </summary>
		public string Slot2Config { get { string value; if (this.TryGetValue<string>(@"Slot2Config", out value)) return value; return null; } }

		/// <summary>
		/// Configuration of slot 3.
		/// </summary>
		public string Slot3Config { get { string value; if (this.TryGetValue<string>(@"Slot3Config", out value)) return value; return null; } }

		#endregion
	}
}
