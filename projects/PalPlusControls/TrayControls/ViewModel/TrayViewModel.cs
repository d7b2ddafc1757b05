namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// ViewModel of the tray setup, tray selection and vial picker controls: tray holders whose
	/// slot types can be set and whose vials can be selected, and the selected vials in the order
	/// they are processed.
	/// </summary>
	public class TrayViewModel : TrayViewModelBase
	{
		private readonly ObservableCollection<ProcessingEntry> processingEntries = new ObservableCollection<ProcessingEntry>();

		/// <summary>
		/// Gets the selected vials in processing order (see <see cref="UpdateProcessingList"/>).
		/// </summary>
		public IEnumerable<ProcessingEntry> ProcessingEntries
		{
			get
			{
				return this.processingEntries;
			}
		}

		/// <summary>
		/// Collects the selected vials of all holders in the order they were selected.
		/// </summary>
		public void UpdateProcessingList()
		{
			this.processingEntries.Clear();
			int order = 1;
			foreach (var position in this.AllPositions.Where(p => p.IsSelected).OrderBy(p => p.SelectionOrder))
			{
				this.processingEntries.Add(new ProcessingEntry(order++, position));
			}
			this.OnPropertyChanged("ProcessingEntries");
		}

		/// <summary>
		/// Unselects all vials.
		/// </summary>
		public void ClearSelections()
		{
			foreach (var position in this.AllPositions)
			{
				position.IsSelected = false;
			}
			this.SelectedPosition = null;
			this.UpdateProcessingList();
		}

		/// <summary>
		/// Selects the vial with the index (from 1) on the given tray.
		/// </summary>
		public void SetSelectedPositions(IModuleReference tray, int index)
		{
			foreach (TrayHolder holder in this.Holders)
			{
				foreach (TraySlot slot in holder.Slots)
				{
					if (slot.Tray != null && slot.TrayReference != null && slot.TrayReference.ObjectId == tray.ObjectId)
					{
						var position = slot.Tray.Positions.FirstOrDefault(p => p.Index == index);
						if (position != null)
						{
							position.IsSelected = true;
						}
					}
				}
			}
		}

		private IEnumerable<Position> AllPositions
		{
			get
			{
				return this.Holders.SelectMany(holder => holder.Slots)
					.Where(slot => slot.Tray != null)
					.SelectMany(slot => slot.Tray.Positions);
			}
		}
	}
}
