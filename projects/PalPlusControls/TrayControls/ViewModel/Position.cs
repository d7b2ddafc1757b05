namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Telbezo.Palplus.Integration.Driver;
	using Telbezo.Palplus.Integration.Driver.Controls;
	using Telbezo.Palplus.Integration.Driver.Implementation;

	/// <summary>
	/// ViewModel for one vial position of a tray.
	/// </summary>
	public class Position : ViewModelBase
	{
		/// <summary>
		/// Counts the selections, so that the positions can be taken in the order they were
		/// selected.
		/// </summary>
		private static long selectionCounter;

		private readonly Tray tray;
		private readonly int index;
		private readonly int column;
		private readonly int row;
		private readonly ObservableCollection<SamplePositionHistory> history = new ObservableCollection<SamplePositionHistory>();
		private VialStates vialState = VialStates.Nothing;
		private bool isSelected;

		/// <summary>
		/// Initializes a new instance of the <see cref="Position"/> class.
		/// </summary>
		/// <param name="tray">The tray.</param>
		/// <param name="index">The vial index on the tray, from 1.</param>
		/// <param name="column">The column, from 0.</param>
		/// <param name="row">The row, from 0.</param>
		public Position(Tray tray, int index, int column, int row)
		{
			this.tray = tray;
			this.index = index;
			this.column = column;
			this.row = row;
		}

		public Tray Tray
		{
			get
			{
				return this.tray;
			}
		}

		/// <summary>
		/// Gets the vial index on the tray, from 1.
		/// </summary>
		public int Index
		{
			get
			{
				return this.index;
			}
		}

		public int Column
		{
			get
			{
				return this.column;
			}
		}

		public int Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// Gets the name of the tray holder.
		/// </summary>
		public string ContainerName
		{
			get
			{
				return this.tray.Container.Name;
			}
		}

		/// <summary>
		/// Gets the slot number, from 1.
		/// </summary>
		public int SlotIndex
		{
			get
			{
				return this.tray.DisplayIndex;
			}
		}

		/// <summary>
		/// Gets the location of the vial as "Holder:SlotN:Index".
		/// </summary>
		public string DisplayName
		{
			get
			{
				return string.Format("{0}:Slot{1}:{2}", this.ContainerName, this.SlotIndex, this.index);
			}
		}

		/// <summary>
		/// Gets the vial index counted through all slots of the holder, from 1: the positions of
		/// the slots before this one come first.
		/// </summary>
		public int ConcecutiveIndex
		{
			get
			{
				int offset = this.tray.Container.Slots
					.Where(slot => slot.Index < this.tray.SlotIndex)
					.Sum(slot => slot.MaxCount);
				return offset + this.index;
			}
		}

		/// <summary>
		/// Gets or sets the processing state of the vial.
		/// </summary>
		public VialStates VialState
		{
			get
			{
				return this.vialState;
			}
			set
			{
				this.vialState = value;
				this.OnPropertyChanged("VialState");
			}
		}

		/// <summary>
		/// Gets the states the vial went through, oldest first.
		/// </summary>
		public IEnumerable<SamplePositionHistory> History
		{
			get
			{
				return this.history;
			}
		}

		/// <summary>
		/// Gets or sets whether the vial is selected.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				if (this.isSelected != value)
				{
					this.isSelected = value;
					this.SelectionOrder = value ? ++selectionCounter : 0;
					this.OnPropertyChanged("IsSelected");
				}
			}
		}

		/// <summary>
		/// Gets when the vial was selected, relative to the other vials; 0 when it is not selected.
		/// </summary>
		internal long SelectionOrder { get; private set; }

		/// <summary>
		/// Adds a state to the history of the vial.
		/// </summary>
		internal void AddHistory(SamplePositionHistory entry)
		{
			this.history.Add(entry);
			this.OnPropertyChanged("History");
		}

		/// <summary>
		/// Forgets the states the vial went through.
		/// </summary>
		public void ClearHistory()
		{
			this.history.Clear();
			this.OnPropertyChanged("History");
		}

		/// <summary>
		/// Gets the vial as a sample position of the driver.
		/// </summary>
		public ISamplePosition ToSamplePosition()
		{
			var slot = this.tray.Slot;
			return SamplePosition.From(this.tray.Container.MachineObjectReference, slot != null ? slot.TrayReference : null, this.SlotIndex, this.index);
		}

		public override string ToString()
		{
			return "[Position: " + this.DisplayName + "]";
		}
	}
}
