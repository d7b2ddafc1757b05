/*
 * Runs the last step of the syringe exchange wizard. On activation it attaches a
 * ToolUpdateSourceViewModel to the tool configuration, and reloads the tool data from the machine
 * data service when the robot is online and its handling is not ReadTool. It forwards the view
 * model's can-save changes as CanSaveHandler and raises ToolInfoUpdatedHandler after a successful
 * reload; SyringeExchangeViewModel relays both. On leaving, the same online, non-ReadTool case
 * runs a blocking Reset activity on cancel or a move-home activity on Next.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.ToolControls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Resources;
using NLog;
using System;
using System.Windows.Forms;

namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
    /// <summary>
    /// This ViewModel resolves the model of a syringe exchange update tool data step
    /// </summary>
    public class ExchangeSyringeWizardChangeToolDataStepViewModel : WizardStepViewModelSpecialSyringeChange
    {
        /// <summary>
        /// The logger is named after WizardMoveToExchangePositionStepViewModel, so entries from
        /// this step appear under that logger name.
        /// </summary>
        private static readonly NLog.Logger Logger = LogManager.GetLogger(typeof(WizardMoveToExchangePositionStepViewModel).FullName);
        private readonly IWizardViewModelBase parent;
        /// <summary>
        /// Created with the step and assigned to toolConfiguration.ViewModel on every activation;
        /// ToolViewModel exposes this same instance.
        /// </summary>
        ToolUpdateSourceViewModel toolUpdateSourceViewModel = new ToolUpdateSourceViewModel();
        private ToolUpdateConfiguration toolConfiguration;
        private ToolHandlingBehavior toolHandlingBehavior;
        private bool isEnabled = true; // Flag to disable the button after clicking it
        /// <summary>
        /// True only when the parent builds the offline branch; like ReadTool handling, it selects
        /// the paths in Activate and Deactivate that skip robot activities.
        /// </summary>
        private bool isOfflineSimulation;
        private bool _showUserDescriptions = true;
        private bool _hideSamplesLeft;

        public event EventHandler ToolInfoUpdatedHandler;

        /// <summary>
        /// Raised only after ReadToolInformation finishes without an exception; the parent
        /// re-raises it as its own ToolInfoUpdatedHandler.
        /// </summary>
        protected virtual void OnToolInfoUpdatedHandler(EventArgs e)
        {
            EventHandler handler = this.ToolInfoUpdatedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler CanSaveHandler;

        /// <summary>
        /// The parent treats a null argument as "cannot save" and disables Next; any non-null
        /// argument, even EventArgs.Empty, enables it.
        /// </summary>
        protected virtual void OnCanSaveHandler(EventArgs e)
        {
            EventHandler handler = this.CanSaveHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public ExchangeSyringeWizardChangeToolDataStepViewModel(IWizardViewModelBase parent, ToolUpdateConfiguration toolConfiguration, ToolHandlingBehavior toolHandlingBehavior, bool showUserDescriptions, bool hideSamplesLeft, bool isOfflineSimulation)
        {
            this.parent = parent;
            this.toolHandlingBehavior = toolHandlingBehavior;
            this.isOfflineSimulation = isOfflineSimulation;
            this._hideSamplesLeft = hideSamplesLeft;
            this._showUserDescriptions = showUserDescriptions;
            this.Title = ControlsResources.ChangeNeedleTypeWizard_Label_UpdateToolData;
            this.Text = ControlsResources.ChangeSyringeWizard_InfoText_UpdateToolData;
            this.NextLinkText = ControlsResources.ToolConfiguration_ButtonTextNext;
            // The parent's GetPreviousStep and CanActivatePreviousStep both require
            // IsPreviousVisible, so the user cannot go back from this step.
            this.IsPreviousVisible = false;
            // GetNextStep advances only while IsNextVisible is true; because this step is always
            // added last, Next from here falls into its else branch, which sets HasFinished and
            // calls FinalStepCompleted.
            this.IsNextVisible = true;
            this.IsCancelVisible = true;
            this.toolConfiguration = toolConfiguration;
        }

        /// <summary>
        /// Activates this step and fills the viewmodel with the current tool information.
        /// </summary>
        /// <returns>True if you could leave the activate funtion with success.</returns>
        public override bool Activate()
        {
            IsEnabled = true;
            // Example: with Rsi handling online, the data is read from the robot; with ReadTool
            // handling or offline, the existing view model and configuration are only bound.
            if ((toolHandlingBehavior != ToolHandlingBehavior.ReadTool) && (!isOfflineSimulation))
            {
                ReadToolInformation();
                this.OnPropertyChanged("ToolViewModel");
            }
            else
            {
                // Display the tool name for an offline handled tool
                toolConfiguration.ViewModel = toolUpdateSourceViewModel;
                toolUpdateSourceViewModel.UpdateCanSaveEventHandler += new EventHandler(ToolUpdateSourceViewModel_UpdateCanSaveEventHandler);
                this.ToolViewModel.ControlConfiguration = toolConfiguration;
            }
            return true;
        }

        /// <summary>
        /// Deactivates this step: resets the robot on cancel or homes it on next.
        /// </summary>
        /// <param name="stepDirection">The direction in which the step is left.</param>
        /// <returns>True if you could leave the deactivate funtion with success.</returns>
        public override bool Deactivate(WizardButtonEnum stepDirection)
        {
            // The parent calls this from a background thread for Next, Cancel and closing, so the
            // message boxes in Cancel and HomeRobot are shown from that thread.
            IsEnabled = false;

            if (stepDirection == WizardButtonEnum.CancelOrClose)
            {
                if (toolHandlingBehavior != ToolHandlingBehavior.ReadTool && !isOfflineSimulation)
                {
                    // Cancel returns false only when disconnected; the parent then keeps the
                    // wizard open, clears isCancelled and enables its buttons again.
                    return Cancel();
                }

                return true;
            }
            else if (stepDirection == WizardButtonEnum.Next)
            {
                if (toolHandlingBehavior != ToolHandlingBehavior.ReadTool && !isOfflineSimulation)
                {
                    // HomeRobot's result is not used, so Next returns true and the wizard advances
                    // even when the move fails; HomeRobot shows that failure in its own message
                    // box.
                    HomeRobot();
                }

                return true;
            }

            // Any other direction leaves the step without running a robot activity.
            return true;
        }

        /// <summary>
        /// Method to refresh the tool information.
        /// </summary>
        private void ReadToolInformation()
        {
            // Returns without reloading or raising ToolInfoUpdatedHandler, so the view model keeps
            // whatever data it had before.
            if (!this.parent.DataSource.IsConnected)
            {
                return;
            }

            var service = this.parent.DataSource.GetServices().GetService<IMachineDataService>();

            try
            {
                toolConfiguration.ViewModel = null;
                toolConfiguration.ViewModel = toolUpdateSourceViewModel;
                toolUpdateSourceViewModel.UpdateCanSaveEventHandler += new EventHandler(ToolUpdateSourceViewModel_UpdateCanSaveEventHandler);
                // Reloads the configuration's tool data for the given arm through the machine data
                // service; the casts below assume ViewModel is still a ToolUpdateSourceViewModel
                // afterwards.
                this.toolConfiguration.ReloadWithGivenDatasource(parent.RobotArm, service);
                ((ToolUpdateSourceViewModel)toolConfiguration.ViewModel).ShowUserDescriptions = this._showUserDescriptions;
                ((ToolUpdateSourceViewModel)toolConfiguration.ViewModel).HideSamplesLeft = this._hideSamplesLeft;
                ((ToolUpdateSourceViewModel)toolConfiguration.ViewModel).ControlConfiguration = toolConfiguration;
                OnToolInfoUpdatedHandler(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while reload the tool information.", ex);
                // Every exception type is caught here, logged and shown, and Activate still
                // returns true to the parent.
                MessageBox.Show(ex.Message, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Eventhandler when the viewmodel of the toolpanel has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolUpdateSourceViewModel_UpdateCanSaveEventHandler(object sender, EventArgs e)
        {
            // The argument is passed through unchanged because the parent decides Next's enabled
            // state by whether it is null.
            OnCanSaveHandler(e);
        }

        /// <summary>
        /// Resets the robot.
        /// </summary>
        /// <returns>True if there was no error.</returns>
        private bool Cancel()
        {
            if (!parent.DataSource.IsConnected)
            {
                MessageBox.Show(ControlsResources.ToolConfiguration_MessageStateNotConnected, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                ActivityExecutorHelper executor = new ActivityExecutorHelper(parent.DataSource.GetServices());
                // EndExecuteActivity waits on the result of BeginExecuteActivity, so the Reset
                // finishes before the session is disposed.
                using (IActivitySession session = executor.BeginSession(parent.RobotArm.Orientation, "Cancel: Wizard Change Tool Data Step"))
                {
                    var reset = executor.Create<Reset>();
                    session.EndExecuteActivity(session.BeginExecuteActivity(reset, null));
                }
            }
            catch (PalException ex)
            {
                Logger.ErrorException("Error while executing cancel activity to reset the robot.", ex);
                // A failed Reset is only logged; returning true lets the parent close the wizard
                // anyway.
                return true;
            }

            return true;
        }

        /// <summary>
        /// Moves the robot home.
        /// </summary>
        /// <returns>True if there was no error.</returns>
        private bool HomeRobot()
        {
            if (!(parent.DataSource.IsConnected))
            {
                MessageBox.Show(ControlsResources.ToolConfiguration_MessageStateNotConnected, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                ActivityExecutorHelper executor = new ActivityExecutorHelper(parent.DataSource.GetServices());

                using (IActivitySession session = executor.BeginSession(parent.RobotArm.Orientation, "Next: Wizard Change Tool Data Step"))
                {
                    MoveToHomeUtility toolMount = executor.Create<MoveToHomeUtility>();
                    // Sets the activity's machine object to a reference of the arm chosen by the
                    // parent, so that arm is the one moved home.
                    toolMount.MachineObject.Value = parent.RobotArm.Arm.GetReference();

                    session.EndExecuteActivity(session.BeginExecuteActivity(toolMount, null));
                }
            }
            catch (PalException ex)
            {
                Logger.ErrorException("Error while executing activity to move home.", ex);
                MessageBox.Show(ex.Message, ControlsResources.ChangeNeedleTypeWizard_Label_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Only PalException is caught; any other exception propagates out of this method
                // and out of Deactivate.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets or sets the ToolViewModel.
        /// </summary>
        public ToolUpdateSourceViewModel ToolViewModel
        {
            get { return this.toolUpdateSourceViewModel; }
            set
            {
                this.toolUpdateSourceViewModel = value;
                // Replaces only the field; toolConfiguration.ViewModel keeps the previous instance
                // until the next Activate assigns this one.
                OnPropertyChanged("ToolViewModel");
            }
        }

        /// <summary>
        /// Gets or sets the IsEnabled property.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                this.isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
    }
}
