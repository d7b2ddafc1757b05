namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Telbezo.Palplus.Integration.Driver.Controls;
	using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.PalPlusObjects;
	using Telbezo.Palplus.PalPlusObjects.MachineObjects;

	using Base = Telbezo.Palplus.Base;

	/// <summary>
	/// Base of the view models of the tray controls: the tray holders of a
	/// <see cref="TrayConfiguration"/> with their slots, trays and vial positions, and the tray
	/// and vial types a slot can take.
	/// </summary>
	public abstract class TrayViewModelBase : ControlViewModelBase<TrayConfiguration>
	{
		private readonly ObservableCollection<TrayHolder> holders = new ObservableCollection<TrayHolder>();
		private readonly List<TrayType> trayTypes = new List<TrayType>();
		private readonly List<IRackItemType> vialTypes = new List<IRackItemType>();
		private TrayHolder selectedHolder;
		private Position selectedPosition;
		private double scaleX = 1;
		private double scaleY = 1;

		/// <summary>
		/// Gets the tray holders.
		/// </summary>
		public IEnumerable<TrayHolder> Holders
		{
			get
			{
				return this.holders;
			}
		}

		/// <summary>
		/// Gets or sets the tray holder that is shown.
		/// </summary>
		public TrayHolder SelectedHolder
		{
			get
			{
				return this.selectedHolder;
			}
			set
			{
				if (this.selectedHolder != value)
				{
					this.selectedHolder = value;
					this.OnPropertyChanged("SelectedHolder");
				}
			}
		}

		/// <summary>
		/// Gets or sets the vial position the user picked (single selection).
		/// </summary>
		public Position SelectedPosition
		{
			get
			{
				return this.selectedPosition;
			}
			set
			{
				if (this.selectedPosition != value)
				{
					this.selectedPosition = value;
					this.OnPropertyChanged("SelectedPosition");
				}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal scale of the drawing.
		/// </summary>
		public double ScaleX
		{
			get
			{
				return this.scaleX;
			}
			set
			{
				this.scaleX = value;
				this.OnPropertyChanged("ScaleX");
			}
		}

		/// <summary>
		/// Gets or sets the vertical scale of the drawing.
		/// </summary>
		public double ScaleY
		{
			get
			{
				return this.scaleY;
			}
			set
			{
				this.scaleY = value;
				this.OnPropertyChanged("ScaleY");
			}
		}

		/// <summary>
		/// Gets the tray types a slot can take; the first is <see cref="TrayType.None"/>.
		/// </summary>
		public IEnumerable<TrayType> TrayTypes
		{
			get
			{
				return this.trayTypes;
			}
		}

		/// <summary>
		/// Gets the vial types a rack can hold.
		/// </summary>
		public IEnumerable<IRackItemType> VialTypes
		{
			get
			{
				return this.vialTypes;
			}
		}

		/// <summary>
		/// Builds the tray types, vial types and holders from the configuration and selects the
		/// first holder.
		/// </summary>
		protected internal override void LoadModelFromControlConfiguration()
		{
			TrayConfiguration configuration = this.ControlConfiguration;

			this.trayTypes.Clear();
			this.trayTypes.Add(TrayType.None);
			foreach (IMachineObjectData rackType in configuration.GetRackTypes())
			{
				this.trayTypes.Add(this.CreateTrayType(rackType));
			}
			foreach (IMachineObjectData wellplateType in configuration.GetWellplateTypes())
			{
				this.trayTypes.Add(this.CreateTrayType(wellplateType));
			}
			this.trayTypes.RemoveAll(type => type == null);

			this.vialTypes.Clear();
			this.vialTypes.AddRange(configuration.GetRackItemTypes());

			this.SelectedPosition = null;
			this.holders.Clear();
			foreach (var trayContainer in configuration.GetTrayContainers())
			{
				var holder = new TrayHolder(this, trayContainer);
				holder.Update();
				this.holders.Add(holder);
			}

			this.OnPropertyChanged("TrayTypes");
			this.OnPropertyChanged("VialTypes");
			this.OnPropertyChanged("Holders");
			this.selectedHolder = null;
			this.SelectedHolder = this.holders.FirstOrDefault();
		}

		/// <summary>
		/// Writes the tray and vial type of every slot the user changed into the configuration.
		/// </summary>
		protected internal override void SaveModelIntoControlConfiguration()
		{
			foreach (TrayHolder holder in this.holders)
			{
				foreach (TraySlot slot in holder.Slots.Where(slot => slot.IsModified))
				{
					var trayType = slot.TrayType == null || slot.TrayType == TrayType.None ? null : slot.TrayType.MachineObjectReference;
					var vialType = trayType == null || slot.VialType == null ? null : slot.VialType.GetReference();
					this.ControlConfiguration.SetSlotConfiguration(slot.SlotReference, trayType, vialType);
					slot.IsModified = false;
				}
			}
		}

		/// <summary>
		/// Gets the vial position by holder name, slot number (from 1) and vial index (from 1);
		/// null when there is none.
		/// </summary>
		public Position GetPosition(string containerName, int slotIndex, int index)
		{
			TrayHolder holder = this.holders.FirstOrDefault(h => h.Name == containerName);
			if (holder == null)
			{
				return null;
			}

			TraySlot slot = holder.GetSlot(slotIndex - 1);
			if (slot == null || slot.Tray == null)
			{
				return null;
			}

			return slot.Tray.Positions.FirstOrDefault(p => p.Index == index);
		}

		/// <summary>
		/// Finds the tray type of a type object; <see cref="TrayType.None"/> for none.
		/// </summary>
		internal TrayType FindTrayType(Base.MachineObjectReference trayTypeReference)
		{
			if (trayTypeReference == null)
			{
				return TrayType.None;
			}

			return this.trayTypes.FirstOrDefault(type => type.MachineObjectReference != null && type.MachineObjectReference.ObjectId == trayTypeReference.ObjectId)
				?? TrayType.None;
		}

		/// <summary>
		/// Finds the vial type of a type object; null for none.
		/// </summary>
		internal IRackItemType FindVialType(Base.MachineObjectReference vialTypeReference)
		{
			if (vialTypeReference == null)
			{
				return null;
			}

			return this.vialTypes.FirstOrDefault(type => type.ObjectId == vialTypeReference.ObjectId);
		}

		private TrayType CreateTrayType(IMachineObjectData trayTypeObject)
		{
			switch (trayTypeObject.DescriptionName)
			{
				case "RackTypeRectangleDescription":
					return new TrayType(trayTypeObject.ToModelObject<RackTypeRectangle>());
				case "WellPlateTypeRectangleDescription":
					return new TrayType(trayTypeObject.ToModelObject<WellPlateTypeRectangle>());
				case "RackTypeCustomDescription":
				{
					var trayType = new TrayType(trayTypeObject.ToModelObject<RackTypeCustom>());
					foreach (RackCavity cavity in this.ControlConfiguration.GetRackCavityDescription(trayTypeObject.Children.Where(c => c.DescriptionName == RackCavity.TypeName)))
					{
						trayType.AddCavity(cavity);
					}
					trayType.SetCavitiyColumnAndRow();
					return trayType;
				}
				case "WellPlateTypeCustomDescription":
				{
					var trayType = new TrayType(trayTypeObject.ToModelObject<WellPlateTypeCustom>());
					foreach (WellPlateCavity cavity in this.ControlConfiguration.GetWellplateCavityDescription(trayTypeObject.Children.Where(c => c.DescriptionName == WellPlateCavity.TypeName)))
					{
						trayType.AddCavity(cavity);
					}
					trayType.SetCavitiyColumnAndRow();
					return trayType;
				}
				default:
					return null;
			}
		}
	}
}
