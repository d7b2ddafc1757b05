using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// ModuleType: TrayHolderRectangleDescription
	/// Defines a holder capable of holding multiple tray containers.
	/// </summary>
	/// <remarks>generated at 31/05/2016 14:15:29</remarks>
	[DriverModelObject(DriverModelObjectType.Module, "TrayHolderRectangleDescription")]
	public class TrayHolderRectangle : DynamicModule, I3SlotTrayHolder
	{
		/// <summary>
		/// Instances can only be created inside this assembly. This class and TrayPlateRectangle
		/// expose the same four settings under the same names and differ only in the module type
		/// name used to register them. SlotCount and the three slot configuration strings are each
		/// read independently, so any of them may be null regardless of how many slots are
		/// configured.
		/// </summary>
		internal TrayHolderRectangle() { }

		//attribute to access ModuleType name fast
		/// <summary/>
		public static string TypeName => "TrayHolderRectangleDescription";

		//attribute to access class metadata fast
		private static DriverModelObjectAttribute Metadata => typeof(TrayHolderRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;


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
