/*
 * Hosts the syringe exchange wizard and exposes its state from a single SyringeExchangeViewModel,
 * which is created once and serves as DataContext throughout. Assigning Configuration rebinds the
 * view and gives the OnFinished callback to the view model, both right away and again after each
 * tool info update. The Loaded handler requires that the view model has a current step by the time
 * the control loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.Wizards.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.Wizards.WPF
{
    /// <summary>
    /// Interaction logic for SyringeExchangeWizardControl.xaml
    /// </summary>
    public partial class SyringeExchangeWizardControl : UserControl
    {
        private readonly SyringeExchangeViewModel viewModel;
        public Action< bool > OnFinished { get; set; }

        public SyringeExchangeWizardControl()
        {
            // Only touches the ControlsResources type before the XAML is loaded; the returned
            // string is discarded.
            typeof( ControlsResources ).ToString();

            // The DataContext is set before InitializeComponent so that the XAML bindings resolve
            // against this view model from the start.
            DataContext = viewModel = new SyringeExchangeViewModel();
            InitializeComponent();
        }

        public bool HasFinished
        {
            get { return ViewModel.HasFinished; }
        }

        private void SyringeExchangeWizardControl_OnUnloaded( object sender, RoutedEventArgs e )
        {
        }

        public bool IsClosing
        {
            get { return ViewModel.IsClosing; }
        }

        public bool IsBusy
        {
            get { return ViewModel.IsBusy; }
        }

        public void MeasureDesiredSize()
        {
            // The 1 by 1 pass changes the constraint so that WPF does not skip the following
            // unbounded pass as unchanged. DesiredSize then holds the size the content wants
            // without any limit.
            Measure( new Size( 1, 1 ) );
            Measure( new Size( double.MaxValue, double.MaxValue ) );
        }

        public SyringeExchangeConfiguration Configuration
        {
            get { return viewModel.ControlConfiguration; }
            set
            {
                // Clearing first makes every binding re-read the same view model, which assigning
                // the unchanged object alone would not do.
                DataContext = null; // Force rebinding

                DataContext = viewModel;

                viewModel.ControlConfiguration = value;

                if( value != null )
                {
                    // A null configuration leaves whatever callback was assigned earlier in place.
                    viewModel.OnFinalStateDone = OnFinished;
                }

                viewModel.ToolInfoUpdatedHandler += ViewModel_ToolInfoUpdatedHandler;
            }
        }

        private void ViewModel_ToolInfoUpdatedHandler( object sender, EventArgs e )
        {
            // Queued asynchronously on the dispatcher thread; the lambda reads OnFinished when it
            // runs, so a callback changed after Configuration was set is the one applied.
            Dispatcher.BeginInvoke( new Action( () => viewModel.OnFinalStateDone = OnFinished ) );
        }

        private SyringeExchangeViewModel ViewModel
        {
            get { return viewModel; }
        }

        public bool CanSave
        {
            get { return viewModel.CanSave; }
        }

        public bool ShowUserDescriptions
        {
            get { return viewModel.ShowUserDescription; }
            set { viewModel.ShowUserDescription = value; }
        }

        public bool HideSamplesLeft
        {
            get { return viewModel.HideSamplesLeft; }
            set { viewModel.HideSamplesLeft = value; }
        }

        private void SyringeExchangeWizardControl_OnLoaded( object sender, RoutedEventArgs e )
        {
            // Precondition: the view model must have a current step before the control loads,
            // otherwise loading fails with this exception.
            if( viewModel.CurrentStep == null )
                throw new DriverResourceNotAvaiableException( "There is no Configuration loaded!" );
        }

        public void BeginClose()
        {
            viewModel.ProcessClosing( null );
        }
    }
}
