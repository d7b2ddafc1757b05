namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using System.Linq;
	using System.Text;
	using Telbezo.Palplus.Integration.Driver.Controls;
	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.PalPlusObjects.MachineObjects;

	using Base = Telbezo.Palplus.Base;

	/// <summary>
	/// ViewModel for one slot of a tray holder: the tray type and vial type configured for it.
	/// </summary>
	public class TraySlot : ViewModelBase
	{
		private readonly TrayHolder holder;
		private readonly Base.MachineObjectReference slotReference;
		private readonly int index;
		private readonly Base.MachineObjectReference trayReference;
		private TrayType trayType;
		private IRackItemType vialType;
		private bool canSelectTrayType;

		/// <summary>
		/// Reads the slot's configured tray and vial type.
		/// </summary>
		/// <param name="holder">The holder of the slot.</param>
		/// <param name="slotReference">The slot object.</param>
		/// <param name="index">The position of the slot in the holder, from 0.</param>
		public TraySlot(TrayHolder holder, Base.MachineObjectReference slotReference, int index)
		{
			if (null == holder)
				throw new System.ArgumentNullException("holder");

			this.holder = holder;
			this.slotReference = slotReference;
			this.index = index;

			Base.MachineObjectReference trayTypeReference;
			Base.MachineObjectReference vialTypeReference;
			IMachineObjectData trayObject;
			holder.Model.GetSlotConfiguration(slotReference, out trayTypeReference, out vialTypeReference, out trayObject);
			this.trayReference = trayObject != null ? trayObject.GetReference() : null;
			this.trayType = holder.TraySourceViewModel.FindTrayType(trayTypeReference);
			this.vialType = holder.TraySourceViewModel.FindVialType(vialTypeReference);
		}

		/// <summary>
		/// Gets the position of the slot in the holder, from 0.
		/// </summary>
		public int Index
		{
			get
			{
				return this.index;
			}
		}

		/// <summary>
		/// Gets the slot object.
		/// </summary>
		public Base.MachineObjectReference SlotReference
		{
			get
			{
				return this.slotReference;
			}
		}

		/// <summary>
		/// Gets the tray object that sits in the slot; null when the slot was empty.
		/// </summary>
		public Base.MachineObjectReference TrayReference
		{
			get
			{
				return this.trayReference;
			}
		}

		/// <summary>
		/// Gets the holder of the slot.
		/// </summary>
		public TrayHolder Holder
		{
			get
			{
				return this.holder;
			}
		}

		/// <summary>
		/// Gets or sets the tray type of the slot; <see cref="TrayType.None"/> for an empty slot.
		/// Setting it rebuilds the trays of the holder.
		/// </summary>
		public TrayType TrayType
		{
			get
			{
				return this.trayType;
			}
			set
			{
				if (this.trayType != value)
				{
					this.trayType = value;
					this.IsModified = true;
					this.OnPropertyChanged("TrayType");
					this.holder.Update();
				}
			}
		}

		/// <summary>
		/// Gets or sets the vial type of a rack in the slot.
		/// </summary>
		public IRackItemType VialType
		{
			get
			{
				return this.vialType;
			}
			set
			{
				if (this.vialType != value)
				{
					this.vialType = value;
					this.IsModified = true;
					this.OnPropertyChanged("VialType");
					this.holder.Update();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the user may choose the tray type (tray setup).
		/// </summary>
		public bool CanSelectTrayType
		{
			get
			{
				return this.canSelectTrayType;
			}
			set
			{
				this.canSelectTrayType = value;
				this.OnPropertyChanged("CanSelectTrayType");
			}
		}

		/// <summary>
		/// Gets or sets whether the tray or vial type was changed since the configuration was read
		/// or saved.
		/// </summary>
		internal bool IsModified { get; set; }

		/// <summary>
		/// Gets the tray in the slot; null when none fits in it.
		/// </summary>
		public Tray Tray
		{
			get
			{
				return this.holder.GetTray(this.index);
			}
		}

		/// <summary>
		/// Gets the number of vial positions of the slot's tray; 0 for an empty slot.
		/// </summary>
		public int MaxCount
		{
			get
			{
				if (null == this.trayType || this.trayType == TrayType.None)
				{
					return 0;
				}

				if (this.trayType.IsCustomTray)
				{
					return this.trayType.Cavities.Count();
				}

				return this.trayType.Rows * this.trayType.Columns;
			}
		}

		/// <summary>
		/// Rebuilds the vial positions of the slot's tray and tells the bindings.
		/// </summary>
		internal void Update()
		{
			var tray = this.Tray;
			if (tray != null)
			{
				tray.Update();
			}

			this.OnPropertyChanged("Tray");
			this.OnPropertyChanged("TrayType");
			this.OnPropertyChanged("MaxCount");
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[TraySlot: ");
			sb.Append(this.holder.Name);
			sb.Append(':');
			sb.Append(this.index + 1);
			sb.Append(']');

			return sb.ToString();
		}
	}
}
