/*
 * Models a tray holder as one slot per child of its machine object, plus a list of trays that
 * Update rebuilds. Until Update runs, that list holds one null per slot, so GetTray and
 * SelectedTray give null. Update walks the slots in index order and sums the slot span of each
 * tray type. It creates a Rack for each slot that still fits and resets the rest to no tray. The
 * length properties derive the holder's size from the slots' tray types, with separate rules for
 * the gasbench holder.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
    using Telbezo.Palplus.Integration.Driver.Controls;
    using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Text;
	using System.Windows.Media.Imaging;

	using Base = Telbezo.Palplus.Base;

	/// <summary>
	/// ViewModel for a tray holder.
	/// </summary>
	public class TrayHolder : ViewModelBase
	{
		private readonly TrayViewModelBase traySourceViewModel;
		private readonly ObservableCollection<TraySlot> slots = new ObservableCollection<TraySlot>();
		private readonly ObservableCollection<Tray> trays = new ObservableCollection<Tray>();
		private readonly int slotCount;
		/// <summary>
		/// Guards Update, so a call made while an update runs returns at once.
		/// </summary>
		private bool updating;
		private double slotSize = 0.2571;
		private readonly TrayContainer modelObject;
		// A BitmapSource, kept as object so that the holder loads without the WPF assemblies.
		private object icon;
		private Tray _selectedTray;

		public TrayHolder(TrayViewModelBase traySourceViewModel, TrayContainer modelObject)
		{
			if (null == traySourceViewModel)
				throw new System.ArgumentNullException("traySourceViewModel");

			if (null == modelObject)
				throw new System.ArgumentNullException("modelObject");

			this.traySourceViewModel = traySourceViewModel;
			this.modelObject = modelObject;
			this.slotCount = modelObject.Children.Count();

			int index = 0;
			foreach (var tray in modelObject.Children)
			{
				this.slots.Add(new TraySlot(this, tray, index));
				this.trays.Add(null);
				index++;
			}
            // The slots together always span 0.2571; with 3 slots, each gets 0.0857.
            slotSize = 0.2571d / SlotCount;
        }

		/// <summary>
		/// Gets the machine object reference.
		/// </summary>
		/// <value>The machine object reference.</value>
		public Base.MachineObjectReference MachineObjectReference
		{
			get
			{
				return this.modelObject.GetReference();
			}
		}

		public BitmapSource Icon
		{
			get
			{
				if (this.icon == null)
				{
					var name = new StringBuilder("Icon");
					name.Append(this.modelObject.MachineObjectDescription.Name);
					// Drops as many trailing characters as "Description" has, so a description
					// name ending in Description yields Icon followed by the rest of the name.
					string trimmedName = name.ToString(0, name.Length - "Description".Length);
					this.icon = Telbezo.Palplus.Resources.ResourcesWpfMapper.TerminalImages.GetBitmapSource(trimmedName);
				}

				return (BitmapSource)this.icon;
			}
		}

		internal TrayConfiguration Model
		{
			get
			{
				return this.traySourceViewModel.ControlConfiguration;
			}
		}

		public TrayViewModelBase TraySourceViewModel
		{
			get
			{
				return this.traySourceViewModel;
			}
		}

		public double SelectedSlotLengthX
		{
			get
			{
				// SelectedTray falls back to the first tray, so -1 appears only when that first
				// entry is missing or null.
				if (this.SelectedTray == null)
				{
					return -1;
				}

				return this.SelectedTray.TrayType.LengthX;
			}
		}

		public double SelectedSlotLengthY
		{
			get
			{
				if (this.SelectedTray == null)
				{
					return -1;
				}

				return this.SelectedTray.TrayType.LengthY;
			}
		}

		/// <summary>
		/// Gets the length X.
		/// </summary>
		/// <value>The length X.</value>
		public double LengthX
		{
			get
			{
				if (this.SelectedTray == null)
				{
					return 0.140;
				}

				// take the max slot size
				var lengthX = 0D;

				// Gasbench slots lie side by side in X, so lengths are summed; once the spans
				// cover every slot, the fixed width 0.702 is returned, as at the third of three
				// single-span slots.
				if (this.IsGasbenchTrayHolder)
				{
					var tSize = 0;
					foreach (var slot in slots)
					{
						// A slot with no tray type counts as None: one slot wide and 0.1283 long.
						tSize += (slot.TrayType ?? TrayType.None).SlotSpan;
						lengthX += (slot.TrayType ?? TrayType.None).LengthX;
						if (tSize >= slots.Count)
						{
							return 0.702d;
						}
					}
				}
				else
				{
					foreach (var slot in this.slots)
					{
						// Other holders stack slots in Y, so the widest tray type sets the width.
						lengthX = System.Math.Max((slot.TrayType ?? TrayType.None).LengthX, lengthX);
					}
				}

				return lengthX;
			}
		}

		public double LengthY
		{
			get
			{
				if (this.SelectedTray == null)
				{
					// Since slotSize is 0.2571 over the slot count, this is 0.2862 for any number
					// of slots.
					return 0.0291 + this.SlotCount * this.slotSize;
				}

				var lengthY = 0D;
				int span = 0;
				{
					if (this.IsGasbenchTrayHolder)
					{
						foreach (var slot in this.slots)
						{
							lengthY = System.Math.Max((slot.TrayType ?? TrayType.None).LengthY, lengthY);
						}
					}
					else
					{
						foreach (var slot in this.slots)
						{
							// Heights are summed until the spans reach the slot count: with 3
							// slots, a span-2 type of 0.17 followed by an empty slot gives 0.17 +
							// 0.0857 = 0.2557.
							span = span + (slot.TrayType ?? TrayType.None).SlotSpan;
							lengthY += (slot.TrayType ?? TrayType.None).LengthY;
							if (span >= this.slots.Count)
							{
								return lengthY;
							}
						}
					}
				}

				return lengthY;
			}
		}

		internal void Update()
		{
			if (this.updating == false)
			{
				try
				{
					this.updating = true;

					this.trays.Clear();

					int span = 0;
					foreach (TraySlot slot in this.Slots.OrderBy(slot => slot.Index))
					{
						if (null == slot.TrayType || slot.TrayType == TrayType.None)
						{
							span++;
						}
						else
						{
							span = span + slot.TrayType.SlotSpan;
						}

						// The running span never drops, so once it passes the slot count every
						// later slot is reset to no tray and gets no Rack; with 4 slots and spans
						// 3 then 2, it hits 5 at the second slot. Only a leading run of slots gets
						// trays, so trays[i] stays the tray of slot i.
						if (span <= this.SlotCount)
						{
							var tray = new Rack(this, slot.Index);
							this.trays.Add(tray);
						}
						else
						{
							slot.TrayType = TrayType.None;
						}

						slot.Update();
					}
				}
				finally
				{
					// Runs even if a slot update throws, releasing the guard and telling views to
					// re-read both lengths.
					this.updating = false;
					this.OnPropertyChanged("LengthY");
					this.OnPropertyChanged("LengthX");
				}
			}
		}

		public int MaxCount
		{
			get
			{
				int maxSlotCount=0;
				foreach (TraySlot slot in this.Slots.OrderBy(slot => slot.Index))
				{
					maxSlotCount += slot.MaxCount;
				}

				return maxSlotCount;
			}
		}

		public TraySlot GetSlot(Tray tray)
		{
			if (null == tray)
			{
				return null;
			}

			return this.slots.FirstOrDefault(slot => slot.Index == tray.SlotIndex);
		}

		public TraySlot GetSlot(int index)
		{
			return this.slots.FirstOrDefault(slot => slot.Index == index);
		}

		public Tray GetTray(int slotIndex)
		{
			// Out-of-range indexes, including those of slots cleared by Update, return null.
			if (slotIndex < 0 || slotIndex >= this.trays.Count)
			{
				return null;
			}

			return this.trays[slotIndex];
		}

		public IEnumerable<TraySlot> Slots
		{
			get
			{
				return this.slots;
			}
		}

		public Tray SelectedTray
		{
			get
			{
				if (this._selectedTray == null)
				{
					this._selectedTray = this.trays.FirstOrDefault();
				}
				return this._selectedTray;
			}
			set
			{
				if (this._selectedTray != value)
				{
					this._selectedTray = value;
					base.OnPropertyChanged(() => this.SelectedTray);
				}
			}
		}

		public IEnumerable<Tray> TraysOfSlots
		{
			get
			{
				return this.trays;
			}
		}

		public string Name
		{
			get
			{
				return this.modelObject.Name;
			}
		}

		public int SlotCount
		{
			get
			{
				return this.slotCount;
			}
		}

		public bool IsGasbenchTrayHolder
		{
			get
			{
				return this.modelObject.DescriptionName.Equals("TMOTrayHolderGBDescription");
			}
		}

		public bool IsInUse(int index)
		{
			// Sums the spans of the slots before index, where a slot with no tray type adds 0
			// rather than the 1 that Update uses. A total above index means an earlier tray
			// reaches over this slot, so a span-2 tray in slot 0 puts index 1 in use.
			int sucessorIndex = 0;
			for (int i = 0; i < index; i++)
			{
				// check if this slot was set to mixed tray
				var trayType = this.GetSlot(i).TrayType;
				sucessorIndex = sucessorIndex + (trayType != null ? trayType.SlotSpan : 0);
			}

			return sucessorIndex > index;
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[TrayHolder: ");
			sb.Append(this.modelObject.Name);
			sb.Append(']');

			return sb.ToString();
		}
	}
}
