using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Modules;
using System;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Argument type for the <see cref="ITrayService.TraySystemDataChanged"/> and <see cref="ITrayService.SlotDataChanged"/> event.
	/// </summary>
	public class TraySystemChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TraySystemChangeEventArgs"/> class.
		/// </summary>
		public TraySystemChangeEventArgs()
		{
			// The public constructor describes a whole-system modification by default.
			ChangeType = ModuleDataChangeType.Modified;
			AffectedPart = TraySystemAffectedPart.System;
		}

		/// <summary>
		/// Maps the internal change type onto the public one; unknown values count as Modified.
		/// </summary>
		internal TraySystemChangeEventArgs(MachineObjectChangedType palPlusChangeType, TraySystemAffectedPart affectedPart)
		{
			AffectedPart = affectedPart;

			switch (palPlusChangeType)
			{
				case MachineObjectChangedType.Created:
					ChangeType = ModuleDataChangeType.Created;
					break;
				case MachineObjectChangedType.Modified:
					ChangeType = ModuleDataChangeType.Modified;
					break;
				case MachineObjectChangedType.Deleted:
					ChangeType = ModuleDataChangeType.Deleted;
					break;
				// Falling back to Modified means a new internal change type never throws here.
				default:
					ChangeType = ModuleDataChangeType.Modified;
					break;
			}
		}

		/// <summary>
		/// Gets the name of the <see cref="ITraySystem"/> that has been effected.
		/// </summary>
		public String ContainerName
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the name the slot and the name of the <see cref="ITraySystem"/> that has been effected.
		/// </summary>
		public String Location
		{
			get
			{
				// A system-level change has no location, so the string is empty.
				if (AffectedPart == TraySystemAffectedPart.System)
				{
					return String.Empty;
				}
				StringBuilder location = new StringBuilder();
				location.Append(ContainerName);
				// Only tray changes add the slot, e.g. container "Rack1", slot 3 gives
				// "Rack1:Slot3"; other parts give just the container name.
				if (AffectedPart == TraySystemAffectedPart.Tray)
				{
					location.Append(":Slot");
					location.Append(SlotIndex);
				}
				return location.ToString();
			}
		}

		/// <summary>
		/// Gets the index of the slot that has been effected.
		/// </summary>
		public int SlotIndex
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the <see cref="ITray"/> in the affected slot.
		/// </summary>
		public ITray Tray
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the change type of the event.
		/// </summary>
		public ModuleDataChangeType ChangeType
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the affected part of a <see cref="ITraySystem"/>.
		/// </summary>
		public TraySystemAffectedPart AffectedPart
		{
			get;
			internal set;
		}

		/// <summary>
		/// Converts this to a readable string representation.
		/// </summary>
		public override string ToString()
		{
			// A null Tray prints as an empty string in the format.
			return String.Format("<TraySystem_{0} [{1}] {2}>", AffectedPart, Location, Tray);
		}
	}
}
