/*
 * Hosts a tool update view inside a wizard, building a new ToolUpdateSourceViewModel each time a
 * configuration with a tool is assigned and making it the DataContext. The view model's can-save
 * notifications are raised again through UpdateCanSaveEventHandler with this control as sender,
 * and its finish callback is routed to the InputFinished event. Dispose detaches from the current
 * view model, if there is one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NLog;
using Telbezo.Palplus.Integration.Controls.Base.Interface;
using Telbezo.Palplus.Integration.Controls.Wpf;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.ToolControls;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.Wizards.WPF
{
    public partial class ToolConfigurationForWizard : UserControl, IDisposable
    {
        /// <summary>
        /// A public delegate field rather than an event; OnUpdateCanSaveEventHandler invokes it
        /// with this control as sender whenever the view model reports a change.
        /// </summary>
        public EventHandler UpdateCanSaveEventHandler;

        private static readonly Logger logger = LogManager.GetLogger( typeof( ToolConfigurationForWizard ).FullName );

        private IToolConfigurationViewModel viewModel;

        public ToolConfigurationForWizard()
        {
            typeof( ControlsResources ).ToString();
            InitializeComponent();
        }

        private void ViewModel_UpdateCanSaveEventHandler1( object sender, EventArgs e )
        {
            OnUpdateCanSaveEventHandler( e );
        }

        public void SetConfiguration( UserControlDataPacket configurationPackage )
        {
            // Converts the packet and applies it through the Configuration setter, so the tool
            // check there applies to it as well.
            Configuration = configurationPackage.CreateConfiguration<ToolUpdateConfiguration>();
        }

        public bool IsReadOnly
        {
            get
            {
                // Like Configuration, CanSave and OnFinishInput, this reads the view model, which
                // is null until a configuration is set and again after one without a tool.
                return viewModel.IsReadOnly;
            }
        }

        public void MeasureDesiredSize()
        {
            Measure( new Size( 1, 1 ) );
            Measure( new Size( double.MaxValue, double.MaxValue ) );
        }

        public ToolUpdateConfiguration Configuration
        {
            get
            {
                return viewModel.ControlConfiguration;
            }
            set
            {
                // No view model without a tool
                if( value != null && value.Tool == null )
                {
                    // The DataContext is left as it was, so the view keeps its previous binding
                    // source while viewModel is null.
                    viewModel = null;
                    return;
                }

                ( value as ControlConfiguration )?.InitializeMachineData();

                // A null value passes the tool check, skips machine data initialization and still
                // gets a fresh view model, whose configuration is null.
                viewModel = new ToolUpdateSourceViewModel();
                ( ( ToolUpdateSourceViewModel ) viewModel ).ControlConfiguration = value;
                DataContext = viewModel;
                // Routes the view model's finish callback to InputFinished; assigning
                // OnFinishInput later replaces this routing, after which InputFinished no longer
                // fires.
                viewModel.OnFinishInput = OnFinishInputExe;

                viewModel.UpdateCanSaveEventHandler += ViewModel_UpdateCanSaveEventHandler1;
            }
        }

        internal IToolConfigurationViewModel ViewModel
        {
            get { return viewModel; }
        }

        protected virtual void OnUpdateCanSaveEventHandler( EventArgs e )
        {
            // The delegate is copied to a local so that the null check and the call see the same
            // value.
            EventHandler handler = UpdateCanSaveEventHandler;
            if( handler != null ) handler( this, e );
        }
        
        public event EventHandler< WPFDialogResultEventArgs > InputFinished;

        private void OnFinishInputExe( bool obj )
        {
            // The bool from the view model becomes the dialog result carried in the event
            // arguments.
            if( InputFinished != null ) InputFinished( this, new WPFDialogResultEventArgs( obj ) );
        }

        public Action<bool> OnFinishInput
        {
            get
            {
                return viewModel.OnFinishInput;
            }
            set
            {
                viewModel.OnFinishInput = value;
            }
        }

        public bool CanSave
        {
            get { return viewModel.CanSave; }
        }

        public void Dispose()
        {
            // Nothing to release without a view model, e.g. after a tool-less configuration.
            if( viewModel == null ) return;
            // Calls the view model's Unsubscribe, then removes the can-save handler that the
            // Configuration setter added.
            viewModel.Unsubscribe();

            viewModel.UpdateCanSaveEventHandler -= ViewModel_UpdateCanSaveEventHandler1;
        }
    }
}
