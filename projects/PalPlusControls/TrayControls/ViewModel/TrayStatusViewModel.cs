namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	using Telbezo.Palplus.Integration.Controls.Wpf;
	using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
	using Telbezo.Palplus.Integration.Driver.Implementation;

	/// <summary>
	/// ViewModel of the tray status control: the vials of the tray holders with the processing
	/// state the robot reports for them, and the latest status message.
	/// </summary>
	public class TrayStatusViewModel : TrayViewModelBase
	{
		private readonly TrayStatusControlCollectedDataProcessor processor;
		private string statusMessage;
		private bool hideStatusMessage;
		private bool useVialHistory;
		private string batchId;

		public TrayStatusViewModel()
		{
			this.processor = new TrayStatusControlCollectedDataProcessor(this);
		}

		/// <summary>
		/// Gets or sets the status message shown below the trays.
		/// </summary>
		public string StatusMessage
		{
			get
			{
				return this.statusMessage;
			}
			set
			{
				this.statusMessage = value;
				this.OnPropertyChanged("StatusMessage");
			}
		}

		/// <summary>
		/// Gets or sets whether the status message is hidden.
		/// </summary>
		public bool HideStatusMessage
		{
			get
			{
				return this.hideStatusMessage;
			}
			set
			{
				this.hideStatusMessage = value;
				this.OnPropertyChanged("HideStatusMessage");
			}
		}

		/// <summary>
		/// Gets or sets whether the vials show their state history.
		/// </summary>
		public bool UseVialHistory
		{
			get
			{
				return this.useVialHistory;
			}
			set
			{
				this.useVialHistory = value;
				this.OnPropertyChanged("UseVialHistory");
			}
		}

		/// <summary>
		/// Gets or sets the batch the last reported vial state belongs to.
		/// </summary>
		public string BatchId
		{
			get
			{
				return this.batchId;
			}
			set
			{
				this.batchId = value;
				this.OnPropertyChanged("BatchId");
			}
		}

		/// <summary>
		/// Gets the vial at a location "Holder:SlotN:Index"; null when there is none.
		/// </summary>
		public Position GetPosition(string samplePosition)
		{
			string containerName;
			int slotIndex;
			int index;
			if (samplePosition == null || !SamplePosition.ParseVialLocation(samplePosition, out containerName, out slotIndex, out index))
			{
				return null;
			}

			return this.GetPosition(containerName, slotIndex, index);
		}

		/// <summary>
		/// Applies the data the tray status collector packed.
		/// </summary>
		public void Update(ControlCollectorDataPackage collectorDataPackage)
		{
			this.processor.Process(collectorDataPackage);
		}

		/// <summary>
		/// Sets the state of the vial at the location and adds it to the vial's history.
		/// </summary>
		public void UpdateVialStatus(string samplePosition, SamplePositionHistory vialHistory)
		{
			Position position = this.GetPosition(samplePosition);
			if (position == null)
			{
				return;
			}

			position.VialState = vialHistory.State;
			position.AddHistory(vialHistory);
			this.BatchId = vialHistory.BatchID;
		}
	}
}
