namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Telbezo.Palplus.Integration.Controls.Base.Interface;
	using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
	using Telbezo.Palplus.Integration.Controls.ToolControls;
	using Telbezo.Palplus.Integration.Driver.Controls;
	using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
	using NLog;

	/// <summary>wpf Tool update user control.</summary>
	public partial class ToolConfigurationWpfControl : UserControl, IDisposable
	{
		private IToolConfigurationViewModel viewModel;

		/// <summary>The update can save event handler.</summary>
		public EventHandler UpdateCanSaveEventHandler;

		/// <summary>The logger.</summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(ToolConfigurationWpfControl).FullName);

		/// <summary>Initializes a new instance of the <see cref="ToolConfigurationWpfControl"/> class.</summary>
		public ToolConfigurationWpfControl()
		{
			// Touching the resources type forces its assembly to load before InitializeComponent
			// resolves resources from it.
			var forceResourceLoad = typeof(Telbezo.Palplus.Resources.ControlsResources).ToString(); // causes WPF ReswDictionaryProvider to load Controls .dll
			this.InitializeComponent();

			IToolConfigurationViewModel viewModel;
			// A default view model exists from construction, so the pass-through properties work
			// before any configuration is set.
			this.control.DataContext = viewModel = new ToolUpdateSourceViewModel();
			this.viewModel = viewModel;
		}

		/// <summary>Handle the update can save event handler to allow a sender to pass an eventargs to the 'bubble up' the chain.</summary>
		/// <param name="sender">the sender.</param>
		/// <param name="e">the event args.</param>
		private void ViewModel_UpdateCanSaveEventHandler1(object sender, EventArgs e)
		{
			this.OnUpdateCanSaveEventHandler(e);
		}

		/// <summary>Set the tool configuration.</summary>
		/// <param name="configurationPackage">tool configuration package.</param>
		public void SetConfiguration(UserControlDataPacket configurationPackage)
		{
			// CreateConfiguration goes through the Configuration setter, so each call replaces the
			// view model.
			this.Configuration = configurationPackage.CreateConfiguration<ToolUpdateConfiguration>();
		}

		/// <summary>Gets a value indicating whether the configuration is read only.</summary>
		public bool IsReadOnly
		{
			get
			{
				return this.viewModel.IsReadOnly;
			}
		}

		/// <summary>Measure desired size.</summary>
		public void MeasureDesiredSize()
		{
			// Measuring at 1x1 first and then unbounded forces a fresh measure pass, since WPF
			// skips a measure with an unchanged constraint.
			this.Measure(new Size(1, 1));
			this.Measure(new Size(Double.MaxValue, Double.MaxValue));
		}

		/// <summary>Gets or sets configuration.</summary>
		public ToolUpdateConfiguration Configuration
		{
			get
			{
				return this.viewModel.ControlConfiguration;
			}

			set
			{
				// A configuration without a tool clears the view model, after which every
				// pass-through member dereferences null.
				if (value != null && value.Tool == null)
				{
					this.viewModel = null;
					return;
				}

				if (value != null)
				{
					value.InitializeMachineData();
				}


				// The two display flags are copied from the old view model so they survive the
				// replacement.
				bool? showUserDescriptions = this.viewModel?.ShowUserDescriptions;

				bool? hideSamplesLeft = this.viewModel?.HideSamplesLeft;

				this.viewModel = new ToolUpdateSourceViewModel();

				if (showUserDescriptions.HasValue)
				{
					this.viewModel.ShowUserDescriptions = showUserDescriptions.Value;
				}
				if (hideSamplesLeft.HasValue)
				{
					this.viewModel.HideSamplesLeft = hideSamplesLeft.Value;
				}

				((ToolUpdateSourceViewModel)this.viewModel).ControlConfiguration = value;
				// The new view model goes on this control's DataContext; the constructor set it on
				// the named root, which is the same element.
				this.DataContext = this.viewModel;
				this.viewModel.OnFinishInput = this.OnFinishInputExe;
				// Only the new view model is subscribed; the old one is neither unsubscribed nor
				// detached from this handler.
				this.viewModel.UpdateCanSaveEventHandler += this.ViewModel_UpdateCanSaveEventHandler1;
			}
		}

		/// <summary>Gets the view model.</summary>
		internal IToolConfigurationViewModel ViewModel
		{
			get
			{
				return this.viewModel;
			}
		}

		/// <summary>Gets or sets a value indicating whether friendly user descriptions should be displayed.</summary>
		public bool ShowUserDescriptions
		{
			get { return this.viewModel.ShowUserDescriptions; }
			set { this.viewModel.ShowUserDescriptions = value; }
		}

		/// <summary>Gets or sets a value indicating whether the samples left should be hidden.</summary>
		public bool HideSamplesLeft
		{
			get { return this.viewModel.HideSamplesLeft; }
			set { this.viewModel.HideSamplesLeft = value; }
		}

		/// <summary>The on update can save event.</summary>
		/// <param name="e">The event args.</param>
		protected virtual void OnUpdateCanSaveEventHandler(EventArgs e)
		{
			if (this.UpdateCanSaveEventHandler != null)
			{
				this.UpdateCanSaveEventHandler(this, e);
			}
		}

		/// <summary>The input finished.</summary>
		public event EventHandler<WPFDialogResultEventArgs> InputFinished;
		private void OnFinishInputExe(bool obj)
		{
			if (this.InputFinished != null)
			{
				this.InputFinished(this, new WPFDialogResultEventArgs(obj));
			}
		}

		/// <summary>Gets or sets action to call when finish input</summary>
		public Action<bool> OnFinishInput
		{
			get { return this.viewModel.OnFinishInput; }
			// This replaces the handler wired in the Configuration setter, so InputFinished stops
			// firing until the next configuration is set.
			set { this.viewModel.OnFinishInput = value; }
		}

		/// <summary>Gets a value indicating whether the configuration can be saved.</summary>
		public bool CanSave
		{
			get { return this.viewModel.CanSave; }
		}

		/// <summary>The dispose.</summary>
		public void Dispose()
		{
			// Unsubscribes only the current view model; earlier ones replaced by Configuration
			// keep their subscription.
			if (this.viewModel == null)
			{
				return;
			}

			this.viewModel.Unsubscribe();
			this.viewModel.UpdateCanSaveEventHandler -= this.ViewModel_UpdateCanSaveEventHandler1;
		}
	}
}
