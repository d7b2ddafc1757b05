using System;
using System.Collections;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Updateable representation for an Agitator.
	/// </summary>
	public class AgitatorUpdateable : UpdateableModule, IEnumerable<AgitatorUpdateableSlot>
	{
		/// <summary>
		/// The PalPlus Module Interface
		/// </summary>
		public IModule Agitator
		{
			get { return this.module; }
		}

		/// <summary>
		/// Validates the Objects and collects the parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// Identified by definition name, not by capability like the other updateables.
			if (!this.module.Definition.Name.Equals("AgitatorDescription"))
			{
				throw new ArgumentException("Is not an Agitator");
			}
			this.RegisterWritableParameter("CoverPlateType");

			// Positions are 1-based up to MaxIndex; the indexer subtracts one, so position 1 maps
			// to slots[0].
			for (int pos = 1; pos <= this.MaxIndex; pos++)
			{
				string vialTypeParameterName = this.GetVialTypeParameterName(pos);
				this.RegisterWritableParameter(vialTypeParameterName);
				string reservedParameterName = GetReservedParameterName(pos);
				this.RegisterWritableParameter(reservedParameterName);
				// Reads the current values straight from the module data; a null vial reference
				// leaves the slot without a vial type.
				Parameter<MachineObjectReference> vialRef = this.module.DataObject.GetParameter<MachineObjectReference>(vialTypeParameterName);
				// Slots keep their own copy of reserved and vial type; edits are written back only
				// in BeforeSave.
				slots.Add(new AgitatorUpdateableSlot(pos, module.DataObject.GetParameter<bool>(reservedParameterName).Value, vialRef.Value == null ? null : ModuleReference.FromAddress(vialRef.Value.Address)));
			}
		}

		/// <summary>
		/// Gets or sets the cover plate type.
		/// </summary>
		public int? CoverPlateType
		{
			get { return (int?)this["CoverPlateType"]; }
			set { this["CoverPlateType"] = value; }
		}

		/// <summary>
		/// Get a List of all Vial Types compatible with the Agitator.
		/// </summary>
		public IEnumerable<IModule> GetVialtypes()
		{
			// Position 1 stands in for all positions when listing compatible vial types.
			return this.GetMatchingTypes(this.GetVialTypeParameterName(1));
		}

		/// <summary>
		/// Gets an agitator Slot for the given position
		/// </summary>
		/// <param name="position">the Agitator Position</param>
		public AgitatorUpdateableSlot this[int position]
		{
			get
			{
				// Position 0 or above MaxIndex throws ArgumentOutOfRangeException.
				return slots[position - 1];
			}
		}

		/// <summary>
		/// The Maximum Index of the Agitator
		/// </summary>
		public int MaxIndex
		{
			get { return this.module.Parameters.GetValue<int>("MaxIndex"); }
		}

		private List<AgitatorUpdateableSlot> slots = new List<AgitatorUpdateableSlot>();

		private string GetVialTypeParameterName(int i)
		{
			return string.Format("Pos{0}VialType", i);
		}

		private string GetReservedParameterName(int i)
		{
			return string.Format("Pos{0}Reserved", i);
		}

		/// <summary>
		/// Perform the necessary ops before saving
		/// </summary>
		protected override void BeforeSave()
		{
			// Copies slot edits into the parameter collection so the following save picks them up.
			foreach (var agitatorSlot in this.slots)
			{
				var position = agitatorSlot.Position;
				var vialTypeParameterName = this.GetVialTypeParameterName(position);
				var reservedParameterName = GetReservedParameterName(position);
				this[reservedParameterName] = agitatorSlot.Reserved;
				this[vialTypeParameterName] = agitatorSlot.VialType;
			}
		}

		/// <summary>
		/// Returns an Enumerator over all known slots sorted by position.
		/// </summary>
		/// <returns>The Enumerator</returns>
		public IEnumerator<AgitatorUpdateableSlot> GetEnumerator()
		{
			return slots.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return slots.GetEnumerator();
		}
	}

	/// <summary>
	/// A Slot on the Agitator.
	/// </summary>
	public class AgitatorUpdateableSlot
	{
		/// <summary>
		/// The Position of the Slot.
		/// </summary>
		public int Position { get; private set; }
		/// <summary>
		/// Is the Position marked as reserved
		/// </summary>
		public bool Reserved { get; set; }

		/// <summary>
		/// The vial Type
		/// </summary>
		public IModuleReference VialType { get; set; }

		internal AgitatorUpdateableSlot(int pos, bool reserved, IModuleReference vialType)
		{
			this.Position = pos;
			this.Reserved = reserved;
			this.VialType = vialType;
		}

		/// <summary>
		/// Deliveres a debug string
		/// </summary>
		/// <returns>A Debug String</returns>
		public override string ToString()
		{
			if (null == this.VialType)
			{
				return String.Format("{0}:{1}", this.Position, this.Reserved);
			}
			return String.Format("{0}:{1} {2}", this.Position, this.Reserved, this.VialType.Name);
		}
	}
}
