using System;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.Forms
{
    public partial class TrayStatusControl : System.Windows.Forms.UserControl, IDataCollectorControl
    {
        /// <summary>
        /// Every member of this host forwards to the embedded WPF control; nothing is stored here.
        /// </summary>
        public bool ShowConcecutiveSampleIndex
        {
            get { return control.ShowConcecutiveSampleIndex; }
            set { control.ShowConcecutiveSampleIndex = value; }
        }

        
        public TrayStatusControl()
        {
            InitializeComponent();
            // Kept to single selection because the host exposes just one SelectedSamplePosition.
            control.MultiSelection = false;
        }

        /// <summary>
        /// Disposes itself when its handle is destroyed, so the host cannot be reparented or reused
        /// afterwards.
        /// </summary>
        protected override void OnHandleDestroyed( EventArgs e )
        {
            base.OnHandleDestroyed( e );
            if ( !RecreatingHandle )
            {
                Dispose();
            }
        }

        public void SetConfiguration( UserControlDataPacket configurationPackage )
        {
            Configuration = configurationPackage.CreateConfiguration<TrayConfiguration>();
        }

        public TrayConfiguration Configuration
        {
            get
            {
                return control.Configuration;
            }
            set
            {
                control.Configuration = value;
            }
        }

        /// <summary>
        /// Subscriptions are attached to and removed from the inner WPF control directly, with no
        /// copy kept here.
        /// </summary>
        public event EventHandler<TraySampleSelectedEventArgs> SelecetdSamplePositionChanged
        {
            add { control.SelecetdSamplePositionChanged += value; }
            remove { control.SelecetdSamplePositionChanged -= value; }
        }

        /// <summary>
        /// Gets the currently selected sample position.
        /// </summary>
        public ISamplePosition SelectedSamplePosition
        {
            get { return control.SelectedSamplePosition; }
        }

        /// <summary>
        /// Updates all informations of the control for all vials stored in the current configuration.
        /// </summary>
        public void Update( ControlCollectorDataPackage collectorDataPackage )
        {
            control.Update( collectorDataPackage );
        }
        
        /// <summary>
        /// Updates the Vial Status for the specified position.
        /// </summary>
        /// <param name="position">Position of the sample</param>
        /// <param name="status">State of the sample</param>
        /// <param name="id">Current id of the sample, e.g. User Sample Id or used Tray Holder name</param>
        /// <param name="info">Short message of whats happening with the sample</param>
        /// <param name="error">When the state is in error, then set the error message text. Otherwise null or emtpy.</param>
        public void UpdateVialStatus( ISamplePosition position, VialStates status, string batchId,  string id, string info, string error, string log )
        {
            // All arguments, including batchId and log, are wrapped into one history entry for
            // that position.
            control.UpdateVialStatus( position, SamplePositionHistory.Create( status, batchId, id, info, error, log ) );
        }

        /// <summary>
        /// Writes the specified message to the ViewModel Property StatusMessage
        /// </summary>
        public void UpdateStatusMessage( string message )
        {
            // Writes straight to the view model, skipping the WPF control's own members.
            control.ViewModel.StatusMessage = message;
        }

        /// <summary>
        /// Gets or sets the current Tray Holder
        /// </summary>
        public string SelectedTrayHolder
        {
            get { return control.SelectedTrayHolder; }
            set { control.SelectedTrayHolder = value; }
        }

        public bool UseVialHistory
        {
            get { return control.UseVialHistory; }
            set { control.UseVialHistory = value; }
        }

        public bool HideStatusMessage
        {
            get { return control.HideStatusMessage; }
            set { control.HideStatusMessage = value; }
        }

        /// <summary>
        /// Returns a list of all configured trays.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> TrayHolderNames
        {
            get { return control.TrayHolderNames; }
        }

        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        /// <summary>
        /// WPF Size in device-independent units, valid only after MeasureDesiredSize.
        /// </summary>
        public Size DesiredSize
        {
            get { return control.DesiredSize; }
        }

        /// <summary>
        /// Resets the vial states of all samples.
        /// </summary>
        public void ResetVialStats()
        {
            // Every position goes back to VialStates.Unset, not only the ones shown.
            control.ApplyPositionVialStats( VialStates.Unset );
        }
    }
}
