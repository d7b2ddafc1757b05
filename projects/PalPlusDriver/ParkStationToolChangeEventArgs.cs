using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Tool changing event arguments for an implementation <see cref="IParkStation"/> and <see cref="IParkSlot"/>.
	/// </summary>
	public class ParkStationToolChangeEventArgs : ToolChangeEventArgs
	{
		/// <summary>
		/// Gets the name of the station of the tool change. 
		/// </summary>
		public String ParkStation
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the slot of the tool change. 
		/// </summary>
		public IParkSlot ParkSlot
		{
			get;
			internal set;
		}

		/// <summary>
		/// Converts this to a readable string representation.
		/// </summary>
		public override string ToString()
		{
			// A missing tool prints as "None" and a missing slot as an empty string.
			String toolName = "None";
			if (Tool != null)
			{
				toolName = Tool.Name;
			}
			String parkSlotName = "";
			if (ParkSlot != null)
			{
				parkSlotName = ParkSlot.Name;
			}
			// ParkStation is a plain string and may print empty if it was never set.
			return String.Format("ParkStationToolChange: Tool={0} Station={1} Slot={2}", toolName, ParkStation, parkSlotName);
		}
	}
}
